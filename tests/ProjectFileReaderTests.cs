/*
 * Checks ProjectFileReader against files built by IcpFile: what Open reads for each version and
 * how it fails, how the searches pick features by value, text and position, how feature texts are
 * formatted, and how frame coordinates are found. Most tests start from IcpFile.Sample, and the
 * expected ids below are traced from its positions and texts.
 */
using System;
using System.IO;
using TELVATEC.infraCONVERT;
using TELVATEC.infraCONVERT.ProjectFileReader;
using Xunit;

namespace Tests
{
    public class ProjectFileReaderTests
    {
        static Point3D P(double x, double y)
        {
            return new Point3D { x = x, y = y };
        }

        static ProjectFileReader OpenSample()
        {
            ProjectFileReader reader = new ProjectFileReader();
            reader.Open(IcpFile.Sample());
            return reader;
        }

        [Fact]
        public void OpenReadsVersion10File()
        {
            ProjectFileReader reader = OpenSample();
            Assert.Equal(10, reader.FileVersion);
            Assert.Equal("drawing.dwg", reader.DrawingFileName);
            Assert.Equal("main.png", reader.GraphicFileName);
            Assert.Equal(9, reader.LastUsedID);
            Assert.Equal(7.0, reader.LastUsedStampIndex);
            Assert.Equal(4, reader.FeatureCount);
            Assert.True(reader.IsOpen);
            Assert.Equal("4711", reader.Header.PartNo);
            Assert.Equal("Welle", reader.Header.PartLabel);
            Assert.Equal("Kommentar", reader.Header.Comment);
            Assert.True(reader.Header.Edited);
            Assert.Equal("A,B,C", reader.DrawingFrameData.RowLabels);
            Assert.Equal(400, reader.DrawingFrameData.PointMax.x);

            IQSFeature feature = reader.GetFeatureByIndex(0);
            Assert.Equal(FeatureType.Quantitative, feature.Type);
            Assert.Equal(FeatureClass.Diameter, feature.Class);
            Assert.Equal(1, feature.ID);
            Assert.Equal("guid-1", feature.GUID);
            Assert.Equal("M1", feature.Label);
            Assert.Equal("dim1", feature.DimensionText);
            // 11.0 is 10 plus the id, as IcpFile writes it.
            Assert.Equal(11.0, feature.Value);
            Assert.Equal(-0.2, feature.ToleranceLow);
            Assert.Equal("Ø12,5 H7", feature.TextOriginal);
            Assert.Equal(250, feature.TextPosition.y);
            Assert.Equal("1", feature.Stamp.Text);
            Assert.Equal("S1", feature.Stamp.Name);
            Assert.Equal(1.5, feature.Stamp.TextHeightFactor);
            Assert.Equal(44u, feature.Stamp.FeatureTypeId);
            Assert.Equal(0xFF0000u, feature.Stamp.Color);
            // 60 is the feature's x of 50 plus the stamp offset of 10.
            Assert.Equal(60, feature.Stamp.Position.x);
            // The view target is the second point written, (4,5,6).
            Assert.Equal(6, feature.View.ptTarget.z);
            Assert.Equal(50.0, feature.View.fieldHeight);
            Assert.Equal("12,5", feature.Text.value);
            Assert.Equal("info", feature.Text.additionalInfo);
            Assert.Equal(77u, feature.FeatureTypeId);
            Assert.Equal("f1.png", feature.GraphicFileName);

            Assert.Null(reader.GetFeatureByIndex(1).Stamp);
            Assert.Equal(2u, reader.GetFeatureByIndex(1).MultiFeatureCount);
            Assert.Equal(FeatureState.Deleted, reader.GetFeatureByIndex(2).State);
            Assert.False(reader.GetFeatureByIndex(3).HasCadElements);
        }

        [Fact]
        public void OlderVersionsAndBadFiles()
        {
            // Nothing of a file read before is reported for an older one.
            ProjectFileReader reader = OpenSample();
            // Fills the result list first, so the open below must clear it for
            // GetResultFeatureByIndex to return null.
            reader.SearchFeaturesWithNoCADEntities();
            // Version 4 has no header or frame, no stamp index and no version 10 feature tail, so
            // those values come back as defaults.
            string old4 = new IcpFile(4).Counts(1, 1).Feature(1, 0, "5", "5", 0, 0).Save();
            reader.Open(old4);
            Assert.Equal(old4, reader.FileName);
            Assert.Null(reader.Header);
            Assert.Null(reader.DrawingFrameData);
            Assert.Equal("", reader.GraphicFileName);
            Assert.Equal(0.0, reader.LastUsedStampIndex);
            Assert.Null(reader.GetResultFeatureByIndex(0));
            IQSFeature old = reader.GetFeatureByIndex(0);
            Assert.Equal(0u, old.FeatureTypeId);
            Assert.True(old.HasCadElements);
            Assert.Equal("", old.GraphicFileName);
            Assert.Equal(1u, old.MultiFeatureCount);

            // Version 6 carries a header and an unselected frame but still no hash, which starts
            // at version 7.
            reader.Open(new IcpFile(6).Header("6").Frame(false).Counts(2, 2).Feature(1, 0, "5", "5", 0, 0).Feature(2, 0, "6", "6", 0, 0).Save());
            Assert.Equal("6", reader.Header.PartNo);
            Assert.False(reader.DrawingFrameData.Selected);
            Assert.Equal(2, reader.FeatureCount);
            Assert.Equal(2, reader.GetFeatureByIndex(1).ID);

            // Files before version 2 count their ids.
            reader.Open(new IcpFile(1).Counts(0, 2).Feature(1, 0, "5", "5", 0, 0).Feature(2, 0, "6", "6", 0, 0).Save());
            // Counts(0, 2) wrote no id field, so this 2 comes from the two features read.
            Assert.Equal(2, reader.LastUsedID);

            Assert.Throws<FileNotFoundException>(() => reader.Open(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".icp")));
            // The content is a valid version 10 file; only the .txt extension makes Open refuse
            // it.
            Assert.Throws<InvalidDataException>(() => reader.Open(new IcpFile(10).Save(".txt")));
            // A file that ends early is let go, and nothing of it stays.
            string cut = new IcpFile(10).Header("x").Frame(true).Counts(1, 5).Feature(1, 0, "5", "5", 0, 0).Save();
            // Counts promises five features but only one is written, so reading runs past the end.
            Assert.Throws<EndOfStreamException>(() => reader.Open(cut));
            Assert.Equal(0, reader.FeatureCount);
            Assert.Null(reader.Header);
            // Opening with FileShare.None would throw while the reader still held the file, so
            // this shows the handle was released after the failure.
            new FileStream(cut, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void SearchesThroughOpenedFeatures()
        {
            ProjectFileReader reader = OpenSample();
            // Value search: comma and dot alike, the nearest wins, radius and box are strict.
            Assert.Equal(1, reader.SearchFeature(" 12.5", FeatureClass.Diameter, P(60, 250), P(0, 0), 1000).ID);
            // Feature 4's value 12.5 at (300,280) matches the comma form from 10 units away.
            Assert.Equal(4, reader.SearchFeature("12,5", FeatureClass.Radius, P(290, 280), P(0, 0), 1000).ID);
            // A radius of exactly 10 excludes a distance of 10.
            Assert.Null(reader.SearchFeature("12.5", FeatureClass.Diameter, P(60, 250), P(0, 0), 10));
            // With radius -1 the fourth point limits each axis: offsets of 10 and 0 fit within 20
            // and 20.
            Assert.Equal(1, reader.SearchFeature("12.5", FeatureClass.Diameter, P(60, 250), P(20, 20), -1).ID);
            // Here the x offset of 10 exceeds the limit of 5, so nothing is found.
            Assert.Null(reader.SearchFeature("12.5", FeatureClass.Diameter, P(60, 250), P(5, 50), -1));

            // Text search: word order ignored, double spaces collapsed.
            Assert.Equal(1, reader.SearchFeatures(" H7  Ø12.5 ", P(50, 250), P(0, 0), 1));
            Assert.Equal(1, reader.GetResultFeatureByIndex(0).ID);
            Assert.Null(reader.GetResultFeatureByIndex(1));
            // Feature 2 sits at (150,150) but its text differs, so the count is 0.
            Assert.Equal(0, reader.SearchFeatures("H7 Ø12.5", P(150, 150), P(0, 0), 1));
            // Feature 2's text 30 ±0,1 at exactly (150,150) matches within the 1 by 1 limits.
            Assert.Equal(2, reader.GetFeature("±0.1 30", P(150, 150), P(1, 1), -1).ID);
            // Text that matches only part of a feature's text finds nothing.
            Assert.Null(reader.GetFeature("30", P(150, 150), P(1, 1), -1));

            Assert.Equal(1, reader.GetFeatureByStamp("1").ID);
            Assert.Null(reader.GetFeatureByStamp("2"));
            // Only feature 4 was written with cad false.
            Assert.Equal(1, reader.SearchFeaturesWithNoCADEntities());
            Assert.Equal(4, reader.GetResultFeatureByIndex(0).ID);

            // Close empties the feature list, so even the stamp lookup that found feature 1 now
            // finds nothing.
            reader.Close();
            Assert.Equal(0, reader.FeatureCount);
            Assert.False(reader.IsOpen);
            Assert.Null(reader.GetFeatureByStamp("1"));
        }

        [Fact]
        public void FormattedTextAndFrameCoordinates()
        {
            ProjectFileReader reader = OpenSample();
            string format = SettingsReaderTests.WriteFile(@"<ApplicationSettings><Format>
  <Setting key=""Diameter"" value=""D {0} [{1}] {2} {3}{4}"" />
  <Setting key=""Default"" value=""{0} / {5}"" />
</Format></ApplicationSettings>");
            // {0} takes the text, {1} the value, {2} the H7 string, and {3} and {4} the two
            // tolerance strings, as feature 1's fields show.
            Assert.Equal("D Ø12,5 H7 [12,5] H7 +0.1-0.2", reader.GetFeatureByIndex(0).GetFormattedText(format, "Format"));
            // Feature 2's class has no key in the file, so Default applies, and {5} gives its info
            // string.
            Assert.Equal("30 ±0,1 / info", reader.GetFeatureByIndex(1).GetFormattedText(format, "Format"));
            // A missing section leaves the plain text, and so does a missing file below.
            Assert.Equal("30 ±0,1", reader.GetFeatureByIndex(1).GetFormattedText(format, "Andere"));
            Assert.Equal("30 ±0,1", reader.GetFeatureByIndex(1).GetFormattedText(format + ".none", "Format"));

            string strRow, strColumn;
            IQSDrawingFrameData frame = reader.DrawingFrameData;
            // The 400 by 300 frame splits into four columns 100 wide and three rows 100 high,
            // lettered from the top, so (50,250) lies in column 1 and row A.
            Assert.True(frame.GetCoordinate(P(50, 250), out strRow, out strColumn));
            Assert.Equal("A1", strRow + strColumn);
            // A point on the right and bottom edges still counts, here as column 4 and row C.
            Assert.True(frame.GetCoordinate(P(400, 0), out strRow, out strColumn));
            Assert.Equal("C4", strRow + strColumn);
            // (199,101) falls in column 2 (x from 100 to 200) and row B (y from 100 to 200).
            Assert.True(frame.GetCoordinate(P(199, 101), out strRow, out strColumn));
            Assert.Equal("B2", strRow + strColumn);
            // x 401 lies outside the frame, and both outputs come back empty.
            Assert.False(frame.GetCoordinate(P(401, 10), out strRow, out strColumn));
            Assert.Equal("", strRow + strColumn);

            reader.Open(new IcpFile(6).Header("6").Frame(false).Counts(0, 0).Save());
            // This frame was written unselected, and it gives no coordinate even for (50,250),
            // which gave A1 above.
            Assert.False(reader.DrawingFrameData.GetCoordinate(P(50, 250), out strRow, out strColumn));
        }
    }
}
