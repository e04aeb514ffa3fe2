/*
 * Base description of a version: its type code, its language code and two optional flags. Both
 * codes are one- or two-letter strings that nothing here checks, and the ALL_ arrays gather their
 * allowed values in one place. The constructor and Initialize set VersionType to VERSIONTYPE_MAJOR
 * and leave the rest unset, and the copy constructor copies all four fields by value.
 * MDCObjectVersionCreateData and MDCObjectVersionInfo derive from it.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild
 
namespace TorroVan.Messages 
{
   /* "version" -------------------------------------------- */
   [Serializable]

   public class MDCObjectVersionData:IMessage
   {
   
      [JsonProperty (PropertyName = "versionType" )]
      public String VersionType ;

      public static readonly String VERSIONTYPE_ROOT = "R" ; 
      public static readonly String VERSIONTYPE_MAJOR = "A" ; 
      public static readonly String VERSIONTYPE_MINOR = "I" ; 
      public static readonly String VERSIONTYPE_BRANCH = "B" ; 
      public static readonly String VERSIONTYPE_TRANSLATION = "T" ; 
      /// <summary>
      /// Keep this array below the five codes: static initializers run top to bottom, so placing it
      /// above them would fill it with nulls.
      /// </summary>
      public static readonly String[] ALL_VERSIONTYPE = {VERSIONTYPE_ROOT, VERSIONTYPE_MAJOR, VERSIONTYPE_MINOR, VERSIONTYPE_BRANCH, VERSIONTYPE_TRANSLATION} ; 

      /// <summary>
      /// Language has no default, so it is null until set, and the LANGUAGE_ values below are the
      /// codes gathered in ALL_LANGUAGE.
      /// </summary>
      [JsonProperty (PropertyName =  "language" )]
      public String Language ;

      public static readonly String LANGUAGE_ENGLISH =  "EN";
      public static readonly String LANGUAGE_FRENCH =  "FR";
      public static readonly String LANGUAGE_DUTCH =  "NL";
      public static readonly String LANGUAGE_GERMAN =  "DE";
      public static readonly String LANGUAGE_SPANISH =  "ES";
      public static readonly String LANGUAGE_ITALIAN =  "IT";
      public static readonly String LANGUAGE_PORTUGUESE =  "PT";
      public static readonly String LANGUAGE_FINNISH =  "FI";
      public static readonly String LANGUAGE_SWEDISH =  "SV";
      public static readonly String LANGUAGE_DANISH =  "DA";
      public static readonly String LANGUAGE_NORWEGIAN =  "NO";
      public static readonly String LANGUAGE_RUSSIAN =  "RU";
      public static readonly String LANGUAGE_JAPANESE =  "JA";
      public static readonly String LANGUAGE_ARABIC =  "AR";
      public static readonly String[] ALL_LANGUAGE = {LANGUAGE_ENGLISH, LANGUAGE_FRENCH, LANGUAGE_DUTCH, LANGUAGE_GERMAN, LANGUAGE_SPANISH, LANGUAGE_ITALIAN, LANGUAGE_PORTUGUESE, LANGUAGE_FINNISH, LANGUAGE_SWEDISH, LANGUAGE_DANISH, LANGUAGE_NORWEGIAN, LANGUAGE_RUSSIAN, LANGUAGE_JAPANESE, LANGUAGE_ARABIC} ; 

      /// <summary>
      /// Both flags are nullable and have no default, so an unset flag stays null through copies.
      /// </summary>
      [JsonProperty (PropertyName = "vo" )]
      public bool? Vo ;

      [JsonProperty (PropertyName = "workInProgress" )]
      public bool? WorkInProgress ;

      /* Constructors --------------------- */

      public MDCObjectVersionData (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDCObjectVersionData (
         MDCObjectVersionData toCopy
      )
      {
         // Strings and nullable bools are immutable values, so assigning the fields is a full
         // copy, and no Activator step is needed.
         this.VersionType = toCopy.VersionType;
         this.Language = toCopy.Language;
         this.Vo = toCopy.Vo;
         this.WorkInProgress = toCopy.WorkInProgress;
      }

      /* Initialize -------------------------- */

      public virtual void Initialize (
      )
      {
         InitializeSpecificFields();
      }


      private void InitializeSpecificFields ()
      {
         // Subclasses reach this method through their base constructor and base.Initialize, since
         // it is private and cannot be overridden.
         VersionType = VERSIONTYPE_MAJOR;
      }

   }
}
