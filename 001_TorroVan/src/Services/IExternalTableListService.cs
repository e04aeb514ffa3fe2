using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan;
using TorroVan.Constants;

namespace TorroVan.Services
{
/**
*  \ingroup Service
*  \brief Service enabling to maintain external table
*  \note Build on 10/04/2017 from version 9.0.130 of the specifications
**/
	public interface IExternalTableListService : IService
  {
		/**
		*  \brief Adds new table
		*  \see MExternalTableListCreateData for more infos
		**/
		MCode Create(MExternalTableListCreateData ExternalTableList_);
    	
    /**
    *  \brief Computes the number of elements corresponding to search criteria
    *  \see MExternalTableListSearchCriteria for more infos
    **/
  	MInteger Count(MExternalTableListSearchCriteria criteria_);
		
    /**
    *  \brief Searches tables infos corresponding to search criteria
    *  \note the computed result is limited to LanguageManager::MaxResultsCount. It is the caller responsibility to check for the actual result count.
    *  \see MExternalTableListSearchCriteria for more infos
    *  \see MExternalTableListInfo for more infos
    **/
  	IList<MExternalTableListInfo> Search(MExternalTableListSearchCriteria criteria_);
		
		
    /**
    *  \brief Loads external table list infos
    *  \see MExternalTableListInfo for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MExternalTableListInfo Load(MCode externaltablelist_);


    /**
    *  \brief Computes the number of elements corresponding to search criteria
    *  \see MExternalTableListLoadData for more infos
    **/
  	MInteger CountEntries(MExternalTableListLoadData criteria_);
		
    /**
    *  \brief Search elements corresponding to search criteria
    *  \note the computed result is limited to LanguageManager::MaxResultsCount. It is the caller responsibility to check for the actual result count.
    *  \see MExternalTableListLoadData for more infos
    *  \see MExternalTableListEntryData for more infos
    *  \exception EXTERNAL_TABLE_EXTENSION_NOT_FOUND
    *  \exception EXTERNAL_TABLE_NOT_FOUND
    *  \exception EXTERNAL_TABLE_ACCESS_INTERIT_ERROR
    *  \exception EXTERNAL_TABLE_ACCESS_EXCEPTION
    **/
  	IList<MExternalTableListEntryData> SearchEntries(MExternalTableListLoadData criteria_);
		
    /**
    *  \brief Search elements corresponding to search criteria
    *  \note the computed result is limited to LanguageManager::MaxResultsCount. It is the caller responsibility to check for the actual result count.
    *  \see MExternalTableListLoadData for more infos
    *  \see MExternalTableListEntryFullInfo for more infos
    *  \exception EXTERNAL_TABLE_EXTENSION_NOT_FOUND
    *  \exception EXTERNAL_TABLE_NOT_FOUND
    *  \exception EXTERNAL_TABLE_ACCESS_INTERIT_ERROR
    *  \exception EXTERNAL_TABLE_ACCESS_EXCEPTION
    **/
  	IList<MExternalTableListEntryFullInfo> SearchEntriesFullInfo(MExternalTableListLoadData criteria_);


    /**
    *  \brief Get distinct value of first column of a table
    *  \see MExternalTableListLoadData for more infos
    *  \see MExternalTableListValuesEntriesData for more infos
    *  \exception EXTERNAL_TABLE_EXTENSION_NOT_FOUND
    *  \exception EXTERNAL_TABLE_NOT_FOUND
    *  \exception EXTERNAL_TABLE_ACCESS_INTERIT_ERROR
    *  \exception EXTERNAL_TABLE_ACCESS_EXCEPTION
    **/
  	MExternalTableListValuesEntriesData SearchValues(MExternalTableListLoadData data_);




    
    /**
    *  \brief Updates the external table list instance    
    *  \see MExternalTableListData for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
			void Update(MCode tmpthisinstance, MExternalTableListData data_);



		/**
		*  \brief Deactivates the external table list for use
		*  \exception OCCURENCE_NOT_FOUND
		**/
		void Desactivate(MCode tmpthisinstance);
		
		/**
		*  \brief Reactivates the external table list for use
		*  \exception OCCURENCE_NOT_FOUND
		**/
		void Reactivate(MCode tmpthisinstance);
		
		/**
		*  \brief Deletes the external table list
		*  \exception OCCURENCE_NOT_FOUND
		**/
		void Delete(MCode tmpthisinstance);




  } // end of interface TorroVan.Services.IExternalTableListService

} // end of namespace TorroVan.Services
