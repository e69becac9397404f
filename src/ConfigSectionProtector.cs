/*
 * Encrypts one named section of the executable's per-user configuration in place. The constructor
 * stores the section name and rejects a null or empty one. ProtectSection opens the
 * roaming-and-local user configuration and looks the section up. If the section exists and can be
 * changed, it applies DPAPI protection and writes the whole file back. A missing section, or one
 * that is already protected, locked or read-only, is left as it is and raises no error.
 */
using System.Configuration;

namespace DaltaNex
{
    class ConfigSectionProtector
    {
        private string m_Section;

        public ConfigSectionProtector(string section)
        {
            if (string.IsNullOrEmpty(section))
            {
                throw new System.ArgumentNullException("ConfigurationSection");
            }
            else
            {
                m_Section = section;
            }
        }

        public void ProtectSection()
        {
            System.Configuration.Configuration oneConfiguration =
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);

            // Retrieve the specified configuration section.
            ConfigurationSection oneConfigurationSection = oneConfiguration.GetSection(m_Section);

            if (oneConfigurationSection != null)
            {
                // If the section is found and it is not already protected,
                // encrypt it.
                if (!oneConfigurationSection.IsReadOnly() &&
                    !oneConfigurationSection.SectionInformation.IsProtected &&
                    !oneConfigurationSection.SectionInformation.IsLocked)
                {
                    // Use the Windows Data Protection API (DPAPI).
                    oneConfigurationSection.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                    // ForceSave makes Save write the section even though only its protection
                    // changed; ConfigurationSaveMode.Full writes every property, not only the
                    // modified ones.
                    oneConfigurationSection.SectionInformation.ForceSave = true;
                    oneConfiguration.Save(ConfigurationSaveMode.Full);
                }
            }
        }
    }
}
