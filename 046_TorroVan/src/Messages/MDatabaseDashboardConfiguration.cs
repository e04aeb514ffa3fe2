using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseDashboardConfiguration : IMessage {
    [JsonProperty(PropertyName = "searchBarMode")]
    public string SearchBarMode;
    public static readonly string SEARCHBARMODE_QUICK = "Q";
    public static readonly string SEARCHBARMODE_FULLTEXT = "F";
    public static readonly string SEARCHBARMODE_LABEL = "L";
    public static readonly string SEARCHBARMODE_NONE = "N";
    /// <summary>
    /// The default, NONE, comes last in this list. Any code that indexes into the array must not
    /// assume the first entry is the default.
    /// </summary>
    public static readonly string[] ALL_SEARCHBARMODE = { SEARCHBARMODE_QUICK, SEARCHBARMODE_FULLTEXT, SEARCHBARMODE_LABEL, SEARCHBARMODE_NONE };

    [JsonProperty(PropertyName = "carouselPanelConfiguration")]
    public MDatabaseWelcomePageCarouselConfiguration CarouselPanelConfiguration;

    public MDatabaseDashboardConfiguration() {
      InitializeSpecificFields(); 
    }

    public MDatabaseDashboardConfiguration(MDatabaseDashboardConfiguration toCopy) {
      this.SearchBarMode = toCopy.SearchBarMode;
      // The carousel configuration is cloned through its runtime type's copy constructor, so a
      // subclass instance stays that subclass. A null value stays null.
      this.CarouselPanelConfiguration = toCopy.CarouselPanelConfiguration == null ? null : (MDatabaseWelcomePageCarouselConfiguration) Activator.CreateInstance(toCopy.CarouselPanelConfiguration.GetType(), toCopy.CarouselPanelConfiguration);
    }


    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
      SearchBarMode = SEARCHBARMODE_NONE;
    }
  }
}
