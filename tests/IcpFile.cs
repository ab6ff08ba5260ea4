/*
 * Builds .icp project files in memory through a BinaryWriter and saves them under a fresh temp
 * name. The fluent methods must be called in file order: constructor, then Header and Frame where
 * the file has them, Counts, one Feature per counted feature, and Save. Fields a version lacks are
 * left out by comparing against Version.
 */
using System;
using System.IO;
using System.Text;

namespace Tests
{
    /// <summary>
    /// Writes .icp project files in the layout ProjectFileReader reads.
    /// </summary>
    public class IcpFile
    {
        readonly MemoryStream stream = new MemoryStream();
        public readonly BinaryWriter W;
        public readonly int Version;

        public IcpFile(int version, string drawing = "drawing.dwg")
        {
            Version = version;
            W = new BinaryWriter(stream);
            W.Write((uint)version);
            Str(drawing);
            // Fields from later versions are written only when the version has them, in the order
            // the reader expects.
            if (version >= 10) W.Write(false);
            if (version >= 7) Str("hash");
            if (version >= 9) W.Write(4.1);
        }

        public IcpFile Str(string text)
        {
            // The length prefix counts encoded bytes, not characters, so text such as Ø is
            // measured after encoding.
            byte[] bytes = Encoding.Default.GetBytes(text);
            W.Write((uint)bytes.Length);
            W.Write(bytes);
            return this;
        }

        public IcpFile Pt(double x, double y, double z = 0)
        {
            W.Write(x); W.Write(y); W.Write(z);
            return this;
        }

        public IcpFile Header(string partNo)
        {
            // The leading true is the flag the reader reports as Header.Edited.
            W.Write(true);
            return Str(partNo).Str("Welle").Str("B").Str("Z-100").Str("C").Str("Kommentar");
        }

        public IcpFile Frame(bool selected)
        {
            // 4 and 3 match the counts of the two label lists that follow, and the two points span
            // the frame from (0,0) to (400,300).
            W.Write(selected); W.Write(4); W.Write(3);
            return Str("1,2,3,4").Str("A,B,C").Pt(0, 0).Pt(400, 300);
        }

        /// <summary>The part between header and features: graphic file (10+), last id, last stamp (8+), count.</summary>
        public IcpFile Counts(int lastId, int count)
        {
            if (Version >= 10) Str("main.png");
            if (Version >= 2) W.Write((uint)lastId);
            if (Version >= 8) W.Write(7.0);
            W.Write((uint)count);
            return this;
        }

        public IcpFile Feature(int id, int cls, string value, string original, double x, double y, string stamp = null,
            int state = 0, bool cad = true, uint multi = 1, string text = null)
        {
            W.Write(1); W.Write(cls); W.Write(id); W.Write(state);
            Str("guid-" + id).Str("M" + id).Str("dim" + id).Str("Kommentar " + id);
            // The nominal value is 10 plus the id, so feature 1 reads back as 11, with tolerances
            // +0.1 and -0.2.
            W.Write(10.0 + id); W.Write(0.1); W.Write(-0.2);
            W.Write(false);
            Str("").Str("").Str(original).Pt(x, y);
            W.Write(stamp != null);
            if (stamp != null)
            {
                W.Write((short)1); W.Write(5.0); W.Write(0.0); W.Write((short)2); W.Write(1.5);
                // The stamp is offset by 10 on both axes, so feature 1 at (50,250) has its stamp
                // at x 60.
                Str(stamp).Str("S" + stamp).Pt(x + 10, y + 10);
                W.Write(3u); W.Write(44u); W.Write(0xFF0000u);
                Pt(x, y);
            }
            W.Write(0); Pt(1, 2, 3).Pt(4, 5, 6).Pt(0, 1, 0); W.Write(100.0); W.Write(50.0); W.Write(false);
            W.Write(0);
            Str(text ?? original).Str(value).Str("H7").Str("+0.1").Str("-0.2").Str("info");
            if (Version >= 10)
            {
                // Only version 10 carries the type id, the CAD flag, the graphic file and the
                // multi count; older files get the reader's defaults.
                W.Write(77u); W.Write(cad); Str("f" + id + ".png"); W.Write(multi);
            }
            return this;
        }

        public string Save(string extension = ".icp")
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            File.WriteAllBytes(file, stream.ToArray());
            return file;
        }

        /// <summary>A version 10 file: a header, a selected frame and four features.</summary>
        public static string Sample()
        {
            // Feature 2 counts twice, state 1 marks feature 3 deleted, and feature 4 is a radius
            // without CAD elements; 9 is the last id, not the count.
            return new IcpFile(10).Header("4711").Frame(true).Counts(9, 4)
                .Feature(1, 2, "12,5", "Ø12,5 H7", 50, 250, stamp: "1")
                .Feature(2, 0, "30", "30 ±0,1", 150, 150, multi: 2)
                .Feature(3, 0, "40", "40", 250, 50, state: 1)
                .Feature(4, 1, "12.5", "R5", 300, 280, cad: false)
                .Save();
        }
    }
}
