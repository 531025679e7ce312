using System.Configuration;

namespace Site_Installer.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// Under Mono a user setting still at its default (read or not) is written empty, and reads
        /// back on the next start as Color.Empty (BackgroundColour) or not at all; each setting is
        /// given its value first, so that Save writes it as Windows does.
        /// </summary>
        public override void Save() {
            foreach (SettingsPropertyValue value in PropertyValues)
                value.PropertyValue = value.PropertyValue;
            base.Save();
        }
    }
}
