using TELVATEC.Settings;

namespace FendeLin
{
    /// <summary>
    /// Texts of the feature types from the feature types file: path FeatureTypes, key the ID in
    /// decimal, value the text.
    /// </summary>
    public class FeatureTypeText
    {
        /// <summary>
        /// The feature types file; the ribbon hands on the special setting featuretypesfilepath.
        /// </summary>
        public static string strFileName;

        public string IDNotFoundText { get; set; }

        public string GetFeatureTypeText(uint intID)
        {
            using (SettingsReader objReader = new SettingsReader(strFileName))
            {
                return objReader.ReadString("FeatureTypes", intID.ToString(), IDNotFoundText);
            }
        }
    }
}
