namespace Resources
{
    /// <summary>
    /// The texts of the site's global resource file (App_GlobalResources/Global.resx), which is not
    /// in the project, as ASP.NET would generate them; only the ones the code reads.
    /// </summary>
    public static class Global
    {
        public static string ExceptionDuringChangeConfig
        {
            get { return "An error occurred while changing the configuration."; }
        }
    }
}
