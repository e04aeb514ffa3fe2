using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan;
using TorroVan.Constants;

namespace TorroVan.Services
{
/**
*  \ingroup Service
*  \brief Service enabling to read, create and maintain delegation
*  \note Build on 10/04/2017 from version 9.0.130 of the specifications
**/
	public interface IDelegationService : IService
  {
		/**
		*  \brief Adds new delegation
		*  \see MDelegationData for more infos
		*  \exception OPERATOR_DELEGATION_EXIST_ALREADY if the operator as already a delegation
		*  \exception NO_DEFINITION_FOR_DELEGATION if a supervisor is not defined in the definition of either the operator or substitute
		*  \exception OCCURENCE_NOT_FOUND
		**/
		MCode Create(MDelegationData data_);
    

    /**
    *  \brief Searches elements corresponding to search criteria
    *  \see MDelegationSearchCriteria for more infos
    *  \see MDelegationInfo for more infos
    **/
  	IList<MDelegationInfo> Search(MDelegationSearchCriteria criteria_);
		
		
    /**
    *  \brief Computes the number of elements corresponding to search criteria
    *  \see MDelegationSearchCriteria for more infos
    **/
  	MInteger Count(MDelegationSearchCriteria criteria_);


    /**
    *  \brief Loads delegation infos
    *  \see MDelegationInfo for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MDelegationInfo Load(MCode delegation_);

    
    /**
    *  \brief Get a list of operators for whom the user can be a substitute
    *  \warning user (not operator) MCode are awitten in MCodeListst
    *  \exception OCCURENCE_NOT_FOUND
    **/
    IList<MCode> GetAvailableOperatorsForUser(MCode substitute_);

    
    /**
    *  \brief Get list of substitutes that were or could have been delegated for a given operator
    *  \warning user (not operator) MCode are awitten in MCodeListst
    *  \exception OCCURENCE_NOT_FOUND
    **/
    IList<MCode> GetAvailableSubsitutesForUser(MCode operator_);
    
    /**
    *  \brief Updates given delegation    
    *  \see MDelegationData for more infos
    *  \exception NO_DEFINITION_FOR_DELEGATION if the operator or substitute does not have a supervisor
    *  \exception OPERATOR_DELEGATION_EXIST_ALREADY if the operator as already a delegation
    *  \exception OCCURENCE_NOT_FOUND
    **/
			void Update(MCode tmpthisinstance, MDelegationData data_);
		/**
		*  \brief Deletes Delegation instance
		*  \exception OCCURENCE_NOT_FOUND
		**/
		void Delete(MCode tmpthisinstance);




  } // end of interface TorroVan.Services.IDelegationService

} // end of namespace TorroVan.Services
