using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Types;
using TorroVan;
using TorroVan.Constants;

namespace TorroVan.Services
{
/**
*  \ingroup Service
*  \brief Service enabling to read, create and maintain delegation definitions
*  \note Build on 10/04/2017 from version 9.0.130 of the specifications
**/
	public interface IDelegationDefinitionService : IService
  {
		/**
		*  \brief Adds new delegation definition
		*  \see MDelegationDefinitionCreateData for more infos
		*  \exception OPERATOR_DELEGATION_DEFINITION_EXIST_ALREADY if the operator as already a delegation definition
		*  \exception OCCURENCE_NOT_FOUND
		**/
		MCode Create(MDelegationDefinitionCreateData delegationDefinition_);
    

    /**
    *  \brief Searches elements corresponding to search criteria
    *  \see MDelegationDefinitionSearchCriteria for more infos
    *  \see MDelegationDefinitionInfo for more infos
    **/
  	IList<MDelegationDefinitionInfo> Search(MDelegationDefinitionSearchCriteria criteria_);
		
		
    /**
    *  \brief Computes the number of elements corresponding to search criteria
    *  \see MDelegationDefinitionSearchCriteria for more infos
    **/
  	MInteger Count(MDelegationDefinitionSearchCriteria criteria_);


    /**
    *  \brief Loads delegation definition infos
    *  \see MDelegationDefinitionInfo for more infos
    *  \exception OCCURENCE_NOT_FOUND
    **/
    MDelegationDefinitionInfo Load(MCode delegationdefinition_);

    
    /**
    *  \brief Get lists of operators that are available for a given supervisor
    *  \warning user (not operator) MCode are awitten in MCodeLists
    *  \exception OCCURENCE_NOT_FOUND
    **/
    IList<MCode> GetAvailableOperatorsForSupervisor(MCode supervisor_);


    /**
    *  \brief Get lists of substitutes that are available for a given supervisor
    *  \warning user (not operator) MCode are awitten in MCodeLists
    *  \exception OCCURENCE_NOT_FOUND
    **/
    IList<MCode> GetAvailableSubstitutesForSupervisor(MDelegationDefinitionSubstituteData data_);
    
    /**
    *  \brief Updates given delegation definition    
    *  \see MDelegationDefinitionData for more infos
    *  \exception OPERATOR_DELEGATION_DEFINITION_EXIST_ALREADY if the operator as already a delegation definition
    *  \exception OCCURENCE_NOT_FOUND
    **/
			void Update(MCode tmpthisinstance, MDelegationDefinitionData definition_);

		/**
		*  \brief Deactivates the delegation definition for use
		*  \exception OCCURENCE_NOT_FOUND
		**/
		void Desactivate(MCode tmpthisinstance);
		
		/**
		*  \brief Reactivates the delegation definition for use
		*  \exception OCCURENCE_NOT_FOUND
		**/
		void Reactivate(MCode tmpthisinstance);
		
		/**
		*  \brief Deletes the delegation definition instance
		*  \exception OCCURENCE_NOT_FOUND
		**/
		void Delete(MCode tmpthisinstance);




  } // end of interface TorroVan.Services.IDelegationDefinitionService

} // end of namespace TorroVan.Services
