/*
 * Holds the options of one search request, on top of whatever MSearchCriteria carries.
 * Newtonsoft.Json writes and reads each option under the lower-case name in its JsonProperty
 * attribute. Coded options are plain ints or one-letter strings, and each has its allowed values
 * as static fields next to it. The parameterless constructor and Initialize both apply the same
 * defaults through InitializeSpecificFields. The copy constructor takes every value from the
 * source instead.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild
 
namespace TorroVan.Messages 
{
   /* "criteria" -------------------------------------------- */
   [Serializable]

   public class MDCObjectUnifiedSearchCriteria:MSearchCriteria
   {
   
      [JsonProperty (PropertyName = "filter" )]
      public MDCObjectSearchFilterBase Filter ;

      [JsonProperty (PropertyName =  "filterVersionsAndRenditions" )]
      public bool FilterVersionsAndRenditions ;

      [JsonProperty (PropertyName =  "deletedObjects" )]
      public int DeletedObjects ;

      /// <summary>
      /// DeletedObjects takes one of these three codes, and the defaults pick 0, the
      /// not-logically-deleted-only case.
      /// </summary>
      public static readonly int DELETEDOBJECTS_NOT_LOGICALLY_DELETED_ONLY = 0 ; 
      public static readonly int DELETEDOBJECTS_LOGICALLY_DELETED_ONLY = 1 ; 
      public static readonly int DELETEDOBJECTS_ALL = 2 ; 

      [JsonProperty (PropertyName =  "replacedObjects" )]
      public String ReplacedObjects ;

      public static readonly String REPLACEDOBJECTS_ALL = "A" ; 
      public static readonly String REPLACEDOBJECTS_REPLACED_ONLY = "R" ; 
      public static readonly String REPLACEDOBJECTS_NON_REPLACED_ONLY = "N" ; 
      /// <summary>
      /// Static initializers run in textual order, so this array must stay below the three codes it
      /// lists, or it would hold nulls.
      /// </summary>
      public static readonly String[] ALL_REPLACEDOBJECTS = {REPLACEDOBJECTS_ALL, REPLACEDOBJECTS_REPLACED_ONLY, REPLACEDOBJECTS_NON_REPLACED_ONLY} ; 

      [JsonProperty (PropertyName =  "ltaObjects" )]
      public String LtaObjects ;

      public static readonly String LTAOBJECTS_ALL = "A" ; 
      public static readonly String LTAOBJECTS_LTA_ONLY = "L" ; 
      public static readonly String LTAOBJECTS_NON_LTA_ONLY = "N" ; 
      /// <summary>
      /// The same order rule as ALL_REPLACEDOBJECTS applies: keep this array after the codes it
      /// lists.
      /// </summary>
      public static readonly String[] ALL_LTAOBJECTS = {LTAOBJECTS_ALL, LTAOBJECTS_LTA_ONLY, LTAOBJECTS_NON_LTA_ONLY} ; 

      /// <summary>
      /// These two lists and SortOptions start empty rather than null, and Initialize does not
      /// clear them.
      /// </summary>
      [JsonProperty (PropertyName =  "fieldsToDisplay" )]
      public IList<MCode> FieldsToDisplay = new List<MCode> ();

      [JsonProperty (PropertyName =  "popupFields" )]
      public IList<MCode> PopupFields = new List<MCode> ();

      [JsonProperty (PropertyName =  "prepareDatabaseStatement" )]
      public bool PrepareDatabaseStatement ;

      [JsonProperty (PropertyName =  "showDefaultCriteria" )]
      public bool ShowDefaultCriteria ;

      [JsonProperty (PropertyName = "sortOptions" )]
      public IList<MDCObjectSortOption> SortOptions = new List<MDCObjectSortOption> ();

      /// <summary>
      /// The field is nullable, yet both the constructor and Initialize set it to false, so it is
      /// null only when assigned or read as null from JSON.
      /// </summary>
      [JsonProperty (PropertyName =  "isLocked" )]
      public bool? IsLocked ;

      /* Constructors --------------------- */

      public MDCObjectUnifiedSearchCriteria (
      )
      {
         // Applies the defaults: for example, DeletedObjects becomes 0, and ReplacedObjects and
         // LtaObjects become their ALL codes.
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDCObjectUnifiedSearchCriteria (
         MDCObjectUnifiedSearchCriteria toCopy
      ) : base(toCopy)
      {
         // Activator.CreateInstance calls the constructor of the filter's runtime type that takes
         // the source filter, so a subclass keeps its type. Each filter type needs such a
         // constructor, or the call throws MissingMethodException.
         Filter = toCopy.Filter == null ? null : (MDCObjectSearchFilterBase) Activator.CreateInstance (toCopy.Filter.GetType (), toCopy.Filter);
         // Each of the three lists is a new List holding the same element references, so adding or
         // removing items is independent, but editing an item is shared. A null source list makes
         // the List constructor throw ArgumentNullException.
         FieldsToDisplay = new List<MCode> (toCopy.FieldsToDisplay);
         PopupFields = new List<MCode> (toCopy.PopupFields);
         SortOptions = new List<MDCObjectSortOption> (toCopy.SortOptions);
         this.FilterVersionsAndRenditions = toCopy.FilterVersionsAndRenditions;
         this.DeletedObjects = toCopy.DeletedObjects;
         this.ReplacedObjects = toCopy.ReplacedObjects;
         this.LtaObjects = toCopy.LtaObjects;
         this.PrepareDatabaseStatement = toCopy.PrepareDatabaseStatement;
         this.ShowDefaultCriteria = toCopy.ShowDefaultCriteria;
         this.IsLocked = toCopy.IsLocked;
      }

      /* Initialize -------------------------- */

      public override void Initialize (
      )
      {
         // Base fields are reset first, then the fields of this class, while the lists and Filter
         // keep their current contents.
         base.Initialize ();
         InitializeSpecificFields();
      }


      private void InitializeSpecificFields ()
      {
         FilterVersionsAndRenditions = true;
         DeletedObjects = DELETEDOBJECTS_NOT_LOGICALLY_DELETED_ONLY;
         ReplacedObjects = REPLACEDOBJECTS_ALL;
         LtaObjects = LTAOBJECTS_ALL;
         PrepareDatabaseStatement = true;
         ShowDefaultCriteria = false;
         IsLocked = false;
      }

   }
}
