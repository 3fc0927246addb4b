using System.Configuration;

namespace KommDM_App.Properties {

    internal sealed partial class Settings {

        /// <summary>
        /// Mono's settings provider writes every setting that was not set in this run as empty,
        /// defaults included; setting each to its own value first keeps them all.
        /// </summary>
        public override void Save() {
            foreach (SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
