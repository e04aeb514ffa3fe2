/*
 * Provides a class in this assembly that implements the QBFC16Lib IMsgSetRequest interface, so
 * code written against that interface can be given an instance of it. The class keeps no fields of
 * its own; its only state is the two get-only properties, Attributes and RequestList.
 * AppendBillAddRq builds a new BillAdd on every call and hands it straight back to the caller, so
 * the caller fills in and uses that object directly.
 */
namespace DrareNo.QuickBooks
{
    using QBFC16Lib;
    using System;

    /// <summary>
    /// Declared internal, so only code in this assembly can create it by name; code outside the
    /// assembly can reach it only through the public IMsgSetRequest interface when handed an
    /// instance.
    /// </summary>
    internal class MsgSetRequest : IMsgSetRequest
    {
        /// <summary>
        /// Get-only auto-property with no initializer, so it can be assigned only from a
        /// constructor of this class.
        /// </summary>
        public IAttributesRqSet Attributes { get; }

        public void ClearRequests()
        {
            throw new NotImplementedException();
        }

        public string ToXMLString()
        {
            throw new NotImplementedException();
        }

        public bool Verify(out string errorMsg)
        {
            throw new NotImplementedException();
        }

        public ICustomSummaryReportQuery AppendCustomSummaryReportQueryRq()
        {
            throw new NotImplementedException();
        }

        public IBillMod AppendBillModRq()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each call creates a separate BillAdd with its parameterless constructor, so two calls
        /// return two independent objects, and nothing in this class keeps a reference to either of
        /// them. The return type compiles only because BillAdd implements IBillAdd, so any change
        /// to BillAdd must keep it implementing that interface.
        /// </summary>
        public IBillAdd AppendBillAddRq()
        {
            return new BillAdd();
        }

        public IReceivePaymentMod AppendReceivePaymentModRq()
        {
            throw new NotImplementedException();
        }

        public IReceivePaymentAdd AppendReceivePaymentAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemInventoryAssemblyMod AppendItemInventoryAssemblyModRq()
        {
            throw new NotImplementedException();
        }

        public IItemInventoryAssemblyAdd AppendItemInventoryAssemblyAddRq()
        {
            throw new NotImplementedException();
        }

        public IReceivePaymentQuery AppendReceivePaymentQueryRq()
        {
            throw new NotImplementedException();
        }

        public IToDoQuery AppendToDoQueryRq()
        {
            throw new NotImplementedException();
        }

        public IDataExtMod AppendDataExtModRq()
        {
            throw new NotImplementedException();
        }

        public IDataExtAdd AppendDataExtAddRq()
        {
            throw new NotImplementedException();
        }

        public IAgingReportQuery AppendAgingReportQueryRq()
        {
            throw new NotImplementedException();
        }

        public IVehicleMileageAdd AppendVehicleMileageAddRq()
        {
            throw new NotImplementedException();
        }

        public IOtherNameQuery AppendOtherNameQueryRq()
        {
            throw new NotImplementedException();
        }

        public ICustomerMsgAdd AppendCustomerMsgAddRq()
        {
            throw new NotImplementedException();
        }

        public ICustomerTypeAdd AppendCustomerTypeAddRq()
        {
            throw new NotImplementedException();
        }

        public IPayrollDetailReportQuery AppendPayrollDetailReportQueryRq()
        {
            throw new NotImplementedException();
        }

        public void AppendSalesTaxReturnQueryRq()
        {
            throw new NotImplementedException();
        }

        public ICheckQuery AppendCheckQueryRq()
        {
            throw new NotImplementedException();
        }

        public IBillingRateAdd AppendBillingRateAddRq()
        {
            throw new NotImplementedException();
        }

        public ICustomerMsgQuery AppendCustomerMsgQueryRq()
        {
            throw new NotImplementedException();
        }

        public ISalesReceiptQuery AppendSalesReceiptQueryRq()
        {
            throw new NotImplementedException();
        }

        public IVendorQuery AppendVendorQueryRq()
        {
            throw new NotImplementedException();
        }

        public ICustomDetailReportQuery AppendCustomDetailReportQueryRq()
        {
            throw new NotImplementedException();
        }

        public IBillPaymentCreditCardQuery AppendBillPaymentCreditCardQueryRq()
        {
            throw new NotImplementedException();
        }

        public ICurrencyQuery AppendCurrencyQueryRq()
        {
            throw new NotImplementedException();
        }

        public IItemOtherChargeMod AppendItemOtherChargeModRq()
        {
            throw new NotImplementedException();
        }

        public IItemOtherChargeAdd AppendItemOtherChargeAddRq()
        {
            throw new NotImplementedException();
        }

        public ISalesOrderMod AppendSalesOrderModRq()
        {
            throw new NotImplementedException();
        }

        public ISalesOrderAdd AppendSalesOrderAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemServiceQuery AppendItemServiceQueryRq()
        {
            throw new NotImplementedException();
        }

        public IWorkersCompCodeQuery AppendWorkersCompCodeQueryRq()
        {
            throw new NotImplementedException();
        }

        public IItemAssembliesCanBuildQuery AppendItemAssembliesCanBuildQueryRq()
        {
            throw new NotImplementedException();
        }

        public IVendorTypeQuery AppendVendorTypeQueryRq()
        {
            throw new NotImplementedException();
        }

        public IBuildAssemblyQuery AppendBuildAssemblyQueryRq()
        {
            throw new NotImplementedException();
        }

        public IBillPaymentCheckQuery AppendBillPaymentCheckQueryRq()
        {
            throw new NotImplementedException();
        }

        public IReceivePaymentToDepositQuery AppendReceivePaymentToDepositQueryRq()
        {
            throw new NotImplementedException();
        }

        public IPayrollItemNonWageQuery AppendPayrollItemNonWageQueryRq()
        {
            throw new NotImplementedException();
        }

        public ITimeTrackingMod AppendTimeTrackingModRq()
        {
            throw new NotImplementedException();
        }

        public ITimeTrackingAdd AppendTimeTrackingAddRq()
        {
            throw new NotImplementedException();
        }

        public IStandardTermsQuery AppendStandardTermsQueryRq()
        {
            throw new NotImplementedException();
        }

        public IItemDiscountQuery AppendItemDiscountQueryRq()
        {
            throw new NotImplementedException();
        }

        public IVendorTypeAdd AppendVendorTypeAddRq()
        {
            throw new NotImplementedException();
        }

        public ICreditMemoQuery AppendCreditMemoQueryRq()
        {
            throw new NotImplementedException();
        }

        public IBillPaymentCreditCardAdd AppendBillPaymentCreditCardAddRq()
        {
            throw new NotImplementedException();
        }

        public IVendorCreditQuery AppendVendorCreditQueryRq()
        {
            throw new NotImplementedException();
        }

        public IItemReceiptQuery AppendItemReceiptQueryRq()
        {
            throw new NotImplementedException();
        }

        public IItemSubtotalQuery AppendItemSubtotalQueryRq()
        {
            throw new NotImplementedException();
        }

        public IInventoryAdjustmentMod AppendInventoryAdjustmentModRq()
        {
            throw new NotImplementedException();
        }

        public IInventoryAdjustmentAdd AppendInventoryAdjustmentAddRq()
        {
            throw new NotImplementedException();
        }

        public IBudgetSummaryReportQuery AppendBudgetSummaryReportQueryRq()
        {
            throw new NotImplementedException();
        }

        public IEntityQuery AppendEntityQueryRq()
        {
            throw new NotImplementedException();
        }

        public IPurchaseOrderQuery AppendPurchaseOrderQueryRq()
        {
            throw new NotImplementedException();
        }

        public IVendorCreditMod AppendVendorCreditModRq()
        {
            throw new NotImplementedException();
        }

        public IVendorCreditAdd AppendVendorCreditAddRq()
        {
            throw new NotImplementedException();
        }

        public ILeadMod AppendLeadModRq()
        {
            throw new NotImplementedException();
        }

        public ILeadAdd AppendLeadAddRq()
        {
            throw new NotImplementedException();
        }

        public IPreferencesQuery AppendPreferencesQueryRq()
        {
            throw new NotImplementedException();
        }

        public IItemInventoryAssemblyQuery AppendItemInventoryAssemblyQueryRq()
        {
            throw new NotImplementedException();
        }

        public IGeneralSummaryReportQuery AppendGeneralSummaryReportQueryRq()
        {
            throw new NotImplementedException();
        }

        public IInvoiceMod AppendInvoiceModRq()
        {
            throw new NotImplementedException();
        }

        public IInvoiceAdd AppendInvoiceAddRq()
        {
            throw new NotImplementedException();
        }

        public IBillQuery AppendBillQueryRq()
        {
            throw new NotImplementedException();
        }

        public ISalesTaxCodeMod AppendSalesTaxCodeModRq()
        {
            throw new NotImplementedException();
        }

        public ISalesTaxCodeAdd AppendSalesTaxCodeAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemServiceMod AppendItemServiceModRq()
        {
            throw new NotImplementedException();
        }

        public IItemServiceAdd AppendItemServiceAddRq()
        {
            throw new NotImplementedException();
        }

        public ISalesOrderQuery AppendSalesOrderQueryRq()
        {
            throw new NotImplementedException();
        }

        public ISalesRepQuery AppendSalesRepQueryRq()
        {
            throw new NotImplementedException();
        }

        public IListDeletedQuery AppendListDeletedQueryRq()
        {
            throw new NotImplementedException();
        }

        public IUnitOfMeasureSetQuery AppendUnitOfMeasureSetQueryRq()
        {
            throw new NotImplementedException();
        }

        public IToDoMod AppendToDoModRq()
        {
            throw new NotImplementedException();
        }

        public IAccountQuery AppendAccountQueryRq()
        {
            throw new NotImplementedException();
        }

        public IJournalEntryMod AppendJournalEntryModRq()
        {
            throw new NotImplementedException();
        }

        public IJournalEntryAdd AppendJournalEntryAddRq()
        {
            throw new NotImplementedException();
        }

        public IPayrollSummaryReportQuery AppendPayrollSummaryReportQueryRq()
        {
            throw new NotImplementedException();
        }

        public IARRefundCreditCardQuery AppendARRefundCreditCardQueryRq()
        {
            throw new NotImplementedException();
        }

        public IForm1099CategoryAccountMappingQuery AppendForm1099CategoryAccountMappingQueryRq()
        {
            throw new NotImplementedException();
        }

        public IVehicleMod AppendVehicleModRq()
        {
            throw new NotImplementedException();
        }

        public IVehicleAdd AppendVehicleAddRq()
        {
            throw new NotImplementedException();
        }

        public IInvoiceQuery AppendInvoiceQueryRq()
        {
            throw new NotImplementedException();
        }

        public IInventorySiteMod AppendInventorySiteModRq()
        {
            throw new NotImplementedException();
        }

        public IInventorySiteAdd AppendInventorySiteAddRq()
        {
            throw new NotImplementedException();
        }

        public IOtherNameMod AppendOtherNameModRq()
        {
            throw new NotImplementedException();
        }

        public IOtherNameAdd AppendOtherNameAddRq()
        {
            throw new NotImplementedException();
        }

        public ITxnDisplayMod AppendTxnDisplayModRq()
        {
            throw new NotImplementedException();
        }

        public ITxnDisplayAdd AppendTxnDisplayAddRq()
        {
            throw new NotImplementedException();
        }

        public IGeneralDetailReportQuery AppendGeneralDetailReportQueryRq()
        {
            throw new NotImplementedException();
        }

        public IBarCodeQuery AppendBarCodeQueryRq()
        {
            throw new NotImplementedException();
        }

        public IToDoAdd AppendToDoAddRq()
        {
            throw new NotImplementedException();
        }

        public IDataExtDel AppendDataExtDelRq()
        {
            throw new NotImplementedException();
        }

        public ISalesRepMod AppendSalesRepModRq()
        {
            throw new NotImplementedException();
        }

        public ISalesRepAdd AppendSalesRepAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemPaymentQuery AppendItemPaymentQueryRq()
        {
            throw new NotImplementedException();
        }

        public IPaymentMethodAdd AppendPaymentMethodAddRq()
        {
            throw new NotImplementedException();
        }

        public ICompanyQuery AppendCompanyQueryRq()
        {
            throw new NotImplementedException();
        }

        public ICurrencyMod AppendCurrencyModRq()
        {
            throw new NotImplementedException();
        }

        public ICurrencyAdd AppendCurrencyAddRq()
        {
            throw new NotImplementedException();
        }

        public IDataExtDefMod AppendDataExtDefModRq()
        {
            throw new NotImplementedException();
        }

        public IDataExtDefAdd AppendDataExtDefAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemReceiptMod AppendItemReceiptModRq()
        {
            throw new NotImplementedException();
        }

        public IItemReceiptAdd AppendItemReceiptAddRq()
        {
            throw new NotImplementedException();
        }

        public IListDel AppendListDelRq()
        {
            throw new NotImplementedException();
        }

        public IEmployeeMod AppendEmployeeModRq()
        {
            throw new NotImplementedException();
        }

        public IEmployeeAdd AppendEmployeeAddRq()
        {
            throw new NotImplementedException();
        }

        public IChargeQuery AppendChargeQueryRq()
        {
            throw new NotImplementedException();
        }

        public ITemplateQuery AppendTemplateQueryRq()
        {
            throw new NotImplementedException();
        }

        public IPriceLevelQuery AppendPriceLevelQueryRq()
        {
            throw new NotImplementedException();
        }

        public ISalesReceiptMod AppendSalesReceiptModRq()
        {
            throw new NotImplementedException();
        }

        public ITxnDeletedQuery AppendTxnDeletedQueryRq()
        {
            throw new NotImplementedException();
        }

        public IJobTypeAdd AppendJobTypeAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemSalesTaxGroupMod AppendItemSalesTaxGroupModRq()
        {
            throw new NotImplementedException();
        }

        public IItemSalesTaxGroupAdd AppendItemSalesTaxGroupAddRq()
        {
            throw new NotImplementedException();
        }

        public IDateDrivenTermsQuery AppendDateDrivenTermsQueryRq()
        {
            throw new NotImplementedException();
        }

        public ISalesTaxReturnLineQuery AppendSalesTaxReturnLineQueryRq()
        {
            throw new NotImplementedException();
        }

        public ICreditCardCreditMod AppendCreditCardCreditModRq()
        {
            throw new NotImplementedException();
        }

        public ICreditCardCreditAdd AppendCreditCardCreditAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemGroupMod AppendItemGroupModRq()
        {
            throw new NotImplementedException();
        }

        public IItemGroupAdd AppendItemGroupAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemSalesTaxQuery AppendItemSalesTaxQueryRq()
        {
            throw new NotImplementedException();
        }

        public ICustomerQuery AppendCustomerQueryRq()
        {
            throw new NotImplementedException();
        }

        public IDataEventRecoveryInfoQuery AppendDataEventRecoveryInfoQueryRq()
        {
            throw new NotImplementedException();
        }

        public IVehicleQuery AppendVehicleQueryRq()
        {
            throw new NotImplementedException();
        }

        public IItemSubtotalMod AppendItemSubtotalModRq()
        {
            throw new NotImplementedException();
        }

        public IItemSubtotalAdd AppendItemSubtotalAddRq()
        {
            throw new NotImplementedException();
        }

        public IDepositQuery AppendDepositQueryRq()
        {
            throw new NotImplementedException();
        }

        public ISalesReceiptAdd AppendSalesReceiptAddRq()
        {
            throw new NotImplementedException();
        }

        public IAccountMod AppendAccountModRq()
        {
            throw new NotImplementedException();
        }

        public IAccountAdd AppendAccountAddRq()
        {
            throw new NotImplementedException();
        }

        public ICreditCardChargeMod AppendCreditCardChargeModRq()
        {
            throw new NotImplementedException();
        }

        public ICreditCardChargeAdd AppendCreditCardChargeAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemFixedAssetQuery AppendItemFixedAssetQueryRq()
        {
            throw new NotImplementedException();
        }

        public ITransactionQuery AppendTransactionQueryRq()
        {
            throw new NotImplementedException();
        }

        public IPayrollItemWageQuery AppendPayrollItemWageQueryRq()
        {
            throw new NotImplementedException();
        }

        public IItemSalesTaxGroupQuery AppendItemSalesTaxGroupQueryRq()
        {
            throw new NotImplementedException();
        }

        public IClassMod AppendClassModRq()
        {
            throw new NotImplementedException();
        }

        public IClassAdd AppendClassAddRq()
        {
            throw new NotImplementedException();
        }

        public IChargeMod AppendChargeModRq()
        {
            throw new NotImplementedException();
        }

        public IChargeAdd AppendChargeAddRq()
        {
            throw new NotImplementedException();
        }

        public IListDisplayMod AppendListDisplayModRq()
        {
            throw new NotImplementedException();
        }

        public IListDisplayAdd AppendListDisplayAddRq()
        {
            throw new NotImplementedException();
        }

        public IEstimateMod AppendEstimateModRq()
        {
            throw new NotImplementedException();
        }

        public IEstimateAdd AppendEstimateAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemFixedAssetMod AppendItemFixedAssetModRq()
        {
            throw new NotImplementedException();
        }

        public IItemFixedAssetAdd AppendItemFixedAssetAddRq()
        {
            throw new NotImplementedException();
        }

        public ITermsQuery AppendTermsQueryRq()
        {
            throw new NotImplementedException();
        }

        public ILeadQuery AppendLeadQueryRq()
        {
            throw new NotImplementedException();
        }

        public void AppendPayrollLastPeriodQueryRq()
        {
            throw new NotImplementedException();
        }

        public IBillPaymentCheckMod AppendBillPaymentCheckModRq()
        {
            throw new NotImplementedException();
        }

        public IBillPaymentCheckAdd AppendBillPaymentCheckAddRq()
        {
            throw new NotImplementedException();
        }

        public IClassQuery AppendClassQueryRq()
        {
            throw new NotImplementedException();
        }

        public IPayrollItemWageAdd AppendPayrollItemWageAddRq()
        {
            throw new NotImplementedException();
        }

        public ISpecialItemAdd AppendSpecialItemAddRq()
        {
            throw new NotImplementedException();
        }

        public IVehicleMileageQuery AppendVehicleMileageQueryRq()
        {
            throw new NotImplementedException();
        }

        public IInventoryAdjustmentQuery AppendInventoryAdjustmentQueryRq()
        {
            throw new NotImplementedException();
        }

        public ISalesTaxCodeQuery AppendSalesTaxCodeQueryRq()
        {
            throw new NotImplementedException();
        }

        public IDepositMod AppendDepositModRq()
        {
            throw new NotImplementedException();
        }

        public IDepositAdd AppendDepositAddRq()
        {
            throw new NotImplementedException();
        }

        public IJournalEntryQuery AppendJournalEntryQueryRq()
        {
            throw new NotImplementedException();
        }

        public IPaymentMethodQuery AppendPaymentMethodQueryRq()
        {
            throw new NotImplementedException();
        }

        public ITxnDel AppendTxnDelRq()
        {
            throw new NotImplementedException();
        }

        public ITransferQuery AppendTransferQueryRq()
        {
            throw new NotImplementedException();
        }

        public IItemSalesTaxMod AppendItemSalesTaxModRq()
        {
            throw new NotImplementedException();
        }

        public IItemSalesTaxAdd AppendItemSalesTaxAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemOtherChargeQuery AppendItemOtherChargeQueryRq()
        {
            throw new NotImplementedException();
        }

        public IBuildAssemblyMod AppendBuildAssemblyModRq()
        {
            throw new NotImplementedException();
        }

        public IBuildAssemblyAdd AppendBuildAssemblyAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemGroupQuery AppendItemGroupQueryRq()
        {
            throw new NotImplementedException();
        }

        public ITimeTrackingQuery AppendTimeTrackingQueryRq()
        {
            throw new NotImplementedException();
        }

        public IDataExtDefDel AppendDataExtDefDelRq()
        {
            throw new NotImplementedException();
        }

        public IBillToPayQuery AppendBillToPayQueryRq()
        {
            throw new NotImplementedException();
        }

        public ITransferInventoryMod AppendTransferInventoryModRq()
        {
            throw new NotImplementedException();
        }

        public ITransferInventoryAdd AppendTransferInventoryAddRq()
        {
            throw new NotImplementedException();
        }

        public IDataEventRecoveryInfoDel AppendDataEventRecoveryInfoDelRq()
        {
            throw new NotImplementedException();
        }

        public IStandardTermsAdd AppendStandardTermsAddRq()
        {
            throw new NotImplementedException();
        }

        public ITxnVoid AppendTxnVoidRq()
        {
            throw new NotImplementedException();
        }

        public ICreditMemoMod AppendCreditMemoModRq()
        {
            throw new NotImplementedException();
        }

        public ICreditMemoAdd AppendCreditMemoAddRq()
        {
            throw new NotImplementedException();
        }

        public ISalesTaxPaymentCheckMod AppendSalesTaxPaymentCheckModRq()
        {
            throw new NotImplementedException();
        }

        public ISalesTaxPaymentCheckAdd AppendSalesTaxPaymentCheckAddRq()
        {
            throw new NotImplementedException();
        }

        public IListMerge AppendListMergeRq()
        {
            throw new NotImplementedException();
        }

        public ICustomerMod AppendCustomerModRq()
        {
            throw new NotImplementedException();
        }

        public ICustomerAdd AppendCustomerAddRq()
        {
            throw new NotImplementedException();
        }

        public ICheckMod AppendCheckModRq()
        {
            throw new NotImplementedException();
        }

        public ICheckAdd AppendCheckAddRq()
        {
            throw new NotImplementedException();
        }

        public ISalesTaxPaymentCheckQuery AppendSalesTaxPaymentCheckQueryRq()
        {
            throw new NotImplementedException();
        }

        public ICustomerTypeQuery AppendCustomerTypeQueryRq()
        {
            throw new NotImplementedException();
        }

        public IShipMethodQuery AppendShipMethodQueryRq()
        {
            throw new NotImplementedException();
        }

        public ICreditCardChargeQuery AppendCreditCardChargeQueryRq()
        {
            throw new NotImplementedException();
        }

        public ITimeReportQuery AppendTimeReportQueryRq()
        {
            throw new NotImplementedException();
        }

        public IItemNonInventoryMod AppendItemNonInventoryModRq()
        {
            throw new NotImplementedException();
        }

        public IItemNonInventoryAdd AppendItemNonInventoryAddRq()
        {
            throw new NotImplementedException();
        }

        public IDateDrivenTermsAdd AppendDateDrivenTermsAddRq()
        {
            throw new NotImplementedException();
        }

        public IInventorySiteQuery AppendInventorySiteQueryRq()
        {
            throw new NotImplementedException();
        }

        public void AppendAccountTaxLineInfoQueryRq()
        {
            throw new NotImplementedException();
        }

        public IUnitOfMeasureSetAdd AppendUnitOfMeasureSetAddRq()
        {
            throw new NotImplementedException();
        }

        public ICreditCardCreditQuery AppendCreditCardCreditQueryRq()
        {
            throw new NotImplementedException();
        }

        public IEstimateQuery AppendEstimateQueryRq()
        {
            throw new NotImplementedException();
        }

        public IARRefundCreditCardAdd AppendARRefundCreditCardAddRq()
        {
            throw new NotImplementedException();
        }

        public IShipMethodAdd AppendShipMethodAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemQuery AppendItemQueryRq()
        {
            throw new NotImplementedException();
        }

        public IEmployeeQuery AppendEmployeeQueryRq()
        {
            throw new NotImplementedException();
        }

        public ISpecialAccountAdd AppendSpecialAccountAddRq()
        {
            throw new NotImplementedException();
        }

        public IClearedStatusMod AppendClearedStatusModRq()
        {
            throw new NotImplementedException();
        }

        public IItemPaymentMod AppendItemPaymentModRq()
        {
            throw new NotImplementedException();
        }

        public IItemPaymentAdd AppendItemPaymentAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemInventoryQuery AppendItemInventoryQueryRq()
        {
            throw new NotImplementedException();
        }

        public IJobTypeQuery AppendJobTypeQueryRq()
        {
            throw new NotImplementedException();
        }

        public IJobReportQuery AppendJobReportQueryRq()
        {
            throw new NotImplementedException();
        }

        public IHostQuery AppendHostQueryRq()
        {
            throw new NotImplementedException();
        }

        public IItemNonInventoryQuery AppendItemNonInventoryQueryRq()
        {
            throw new NotImplementedException();
        }

        public IPurchaseOrderMod AppendPurchaseOrderModRq()
        {
            throw new NotImplementedException();
        }

        public IPurchaseOrderAdd AppendPurchaseOrderAddRq()
        {
            throw new NotImplementedException();
        }

        public IBillingRateQuery AppendBillingRateQueryRq()
        {
            throw new NotImplementedException();
        }

        public IForm1099CategoryAccountMappingMod AppendForm1099CategoryAccountMappingModRq()
        {
            throw new NotImplementedException();
        }

        public IItemSitesQuery AppendItemSitesQueryRq()
        {
            throw new NotImplementedException();
        }

        public ISalesTaxPayableQuery AppendSalesTaxPayableQueryRq()
        {
            throw new NotImplementedException();
        }

        public ITransferMod AppendTransferModRq()
        {
            throw new NotImplementedException();
        }

        public ITransferAdd AppendTransferAddRq()
        {
            throw new NotImplementedException();
        }

        public ICompanyActivityQuery AppendCompanyActivityQueryRq()
        {
            throw new NotImplementedException();
        }

        public ITransferInventoryQuery AppendTransferInventoryQueryRq()
        {
            throw new NotImplementedException();
        }

        public IItemDiscountMod AppendItemDiscountModRq()
        {
            throw new NotImplementedException();
        }

        public IItemDiscountAdd AppendItemDiscountAddRq()
        {
            throw new NotImplementedException();
        }

        public IItemInventoryMod AppendItemInventoryModRq()
        {
            throw new NotImplementedException();
        }

        public IItemInventoryAdd AppendItemInventoryAddRq()
        {
            throw new NotImplementedException();
        }

        public IVendorMod AppendVendorModRq()
        {
            throw new NotImplementedException();
        }

        public IVendorAdd AppendVendorAddRq()
        {
            throw new NotImplementedException();
        }

        public IPriceLevelMod AppendPriceLevelModRq()
        {
            throw new NotImplementedException();
        }

        public IPriceLevelAdd AppendPriceLevelAddRq()
        {
            throw new NotImplementedException();
        }

        public IDataExtDefQuery AppendDataExtDefQueryRq()
        {
            throw new NotImplementedException();
        }

        public IWorkersCompCodeMod AppendWorkersCompCodeModRq()
        {
            throw new NotImplementedException();
        }

        public IWorkersCompCodeAdd AppendWorkersCompCodeAddRq()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Like Attributes, this is a get-only auto-property with no initializer, so only a
        /// constructor of this class can give it a value.
        /// </summary>
        public IRequestList RequestList { get; }
    }
}
