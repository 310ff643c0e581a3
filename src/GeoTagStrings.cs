namespace GeoTag
{
    /// <summary>
    /// Class that provides access to the localized resources. 
    /// Used to support XAML binding.
    /// </summary>
    public class GeoTagStrings
    {
        public GeoTagStrings()
        {
        }

        /// <summary>
        /// One static instance, so every binding through any GeoTagStrings reads the same
        /// resources.
        /// </summary>
        private static GeoTagRes locResources = new GeoTagRes();
        public GeoTagRes LocResources { get { return locResources; } }
    }
}
