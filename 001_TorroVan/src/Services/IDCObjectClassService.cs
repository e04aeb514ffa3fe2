using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan;

namespace TorroVan.Services
{
/**
*  \ingroup Service
*  \brief Service enabling to read, create and maintain document classes
*  \note Build on 09/03/2017 from version 9.0.120 of the specifications
**/
	public interface IDCObjectClassService : IService
  {
		/**
		*  \brief Adds new document class
		*  \see MDCObjectClassCreateData for more infos
		**/
		MCode Create(MDCObjectClassCreateData data_);
		
		
    /**
    *  \brief Searchs elements corresponding to search criteria
    *  \see MDCObjectClassSearchCriteria for more infos
		*  \see MDCObjectClassInfo for more infos
    **/
  	IList<MDCObjectClassInfo> Search(MDCObjectClassSearchCriteria criteria_);
		
		
    /**
    *  \brief Computes the number of elements corresponding to search criteria
    *  \see MDCObjectClassSearchCriteria for more infos
    **/
  	MInteger Count(MDCObjectClassSearchCriteria criteria_);


    /**
    *  \brief Loads document class infos
    *  \see MDCObjectClassInfo for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MDCObjectClassInfo Load(MCode dcobjectclass_);


    
    /**
    *  \brief Updates the document class instance    
    *  \see MDCObjectClassUpdateData for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
			void Update(MCode tmpthisinstance, MDCObjectClassUpdateData data_);



		/**
		*  \brief Deactivates the document class for use
		*  \exception OCCURENCE_NOT_FOUND
		**/
		void Desactivate(MCode tmpthisinstance);
		
		/**
		*  \brief Reactivates the document class for use
		*  \exception OCCURENCE_NOT_FOUND
		**/
		void Reactivate(MCode tmpthisinstance);
		
		/**
		*  \brief Deletes the document class
		*  \exception OCCURENCE_NOT_FOUND
		*  \warning Only document class with empty label can be deleted
		**/
		void Delete(MCode tmpthisinstance);




  } // end of interface TorroVan.Services.IDCObjectClassService

} // end of namespace TorroVan.Services
