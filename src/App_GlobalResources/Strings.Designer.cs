namespace WebAuditConfig.App_GlobalResources
{
    /// <summary>
    /// Typed access to Strings.resx as embedded in this assembly.
    /// </summary>
    internal class Strings
    {
        private static System.Resources.ResourceManager m_resourceManager;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (m_resourceManager == null)
                    m_resourceManager = new System.Resources.ResourceManager("WebAuditConfig.App_GlobalResources.Strings", typeof(Strings).Assembly);
                return m_resourceManager;
            }
        }

        internal static string HELP_LINK_LOCAL_DIRECTORY
        {
            get { return ResourceManager.GetString("HELP_LINK_LOCAL_DIRECTORY"); }
        }

        internal static string ABOUT_CONTENTS
        {
            get { return ResourceManager.GetString("ABOUT_CONTENTS"); }
        }
    }
}
