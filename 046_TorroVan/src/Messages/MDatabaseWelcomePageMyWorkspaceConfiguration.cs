using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// defines the configuration of the work space panel on the welcome page
   /// </summary>
   [Serializable]
   public class MDatabaseWelcomePageMyWorkspaceConfiguration : IMessage
   {
      /// <summary>
      /// defines whether to hide (True) or not (False) the create personal button
      /// </summary>
      [JsonProperty(PropertyName = "hideCreatePersonalObject")]
      public bool HideCreatePersonalObject;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the create auto classified button
      /// </summary>
      [JsonProperty(PropertyName = "hideCreateAutoClassifiedObject")]
      public bool HideCreateAutoClassifiedObject;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the multiupload panel
      /// </summary>
      [JsonProperty(PropertyName = "hideMultiupload")]
      public bool HideMultiupload;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the clipboard panel
      /// </summary>
      [JsonProperty(PropertyName = "hideClipboard")]
      public bool HideClipboard;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) private documents list
      /// </summary>
      [JsonProperty(PropertyName = "hideReservedObject")]
      public bool HideReservedObject;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) notifications list
      /// </summary>
      [JsonProperty(PropertyName = "hideNotification")]
      public bool HideNotification;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) recent objects list
      /// </summary>
      [JsonProperty(PropertyName = "hideRecentDocument")]
      public bool HideRecentDocument;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) unread objects list
      /// </summary>
      [JsonProperty(PropertyName = "hideUnreadObject")]
      public bool HideUnreadObject;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) home directory object
      /// </summary>
      [JsonProperty(PropertyName = "hideHomeDirectory")]
      public bool HideHomeDirectory;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) delegation panel
      /// </summary>
      [JsonProperty(PropertyName = "hideDelegation")]
      public bool HideDelegation;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) favourites panel
      /// </summary>
      [JsonProperty(PropertyName = "hideFavorite")]
      public bool HideFavorite;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) preferences panel
      /// </summary>
      [JsonProperty(PropertyName = "hidePreference")]
      public bool HidePreference;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) waste bin panel
      /// </summary>
      [JsonProperty(PropertyName = "hideWasteBin")]
      public bool HideWasteBin;      
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseWelcomePageMyWorkspaceConfiguration()
      {
        // Every flag defaults to false, so all workspace entries show. Bool fields missing from
        // JSON keep this value.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseWelcomePageMyWorkspaceConfiguration(MDatabaseWelcomePageMyWorkspaceConfiguration toCopy)
      {
         // All thirteen flags are copied by value. A flag added to this class needs a line here
         // too.
         this.HideCreatePersonalObject = toCopy.HideCreatePersonalObject;
         this.HideCreateAutoClassifiedObject = toCopy.HideCreateAutoClassifiedObject;
         this.HideMultiupload = toCopy.HideMultiupload;
         this.HideClipboard = toCopy.HideClipboard;
         this.HideReservedObject = toCopy.HideReservedObject;
         this.HideNotification = toCopy.HideNotification;
         this.HideRecentDocument = toCopy.HideRecentDocument;
         this.HideUnreadObject = toCopy.HideUnreadObject;
         this.HideHomeDirectory = toCopy.HideHomeDirectory;
         this.HideDelegation = toCopy.HideDelegation;
         this.HideFavorite = toCopy.HideFavorite;
         this.HidePreference = toCopy.HidePreference;
         this.HideWasteBin = toCopy.HideWasteBin;
      }

      /// <summary>
      /// To Implement in subclass if C# is not the main language
      /// </summary>
      public virtual void Initialize()
      {
        InitializeSpecificFields();
      }

      ///<summary>
      /// initialize a parameter
      ///</summary>
      private void InitializeSpecificFields()
      {
        // The order follows the field declarations. Each flag is independent, so the order has no
        // effect.
        HideCreatePersonalObject = false;
                HideCreateAutoClassifiedObject = false;
                HideMultiupload = false;
                HideClipboard = false;
                HideReservedObject = false;
                HideNotification = false;
                HideRecentDocument = false;
                HideUnreadObject = false;
                HideHomeDirectory = false;
                HideDelegation = false;
                HideFavorite = false;
                HidePreference = false;
                HideWasteBin = false;
      }
	
   }
}//namespace TorroVan.Messages
