/*
 * Declares the shared wizard types: a controller interface that receives named asynchronous
 * results and exposes its dispatcher, a focus-change delegate, and WizardFlow, which selects the
 * wizard sequence to run. Flow values count up from choice = 0 and stay below 0x100. The last
 * three members are single bits from 0x100 upward, so they don't overlap any flow value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;
using RenvaVel;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// AsyncCallback delivers a result under an event name; the Dispatcher lets a caller run that
    /// work on the thread that owns the controller.
    /// </summary>
    public interface AsyncController
    {
        void AsyncCallback(string eventName, Object result);
        System.Windows.Threading.Dispatcher Dispatcher { get; }
    }

    public delegate void FocusChangedEventHandler(Object sender);

    public enum WizardFlow
    {
        /// <summary>
        /// Only choice has an explicit value; the others are numbered by position, so inserting a
        /// member renumbers every later flow.
        /// </summary>
        choice = 0,
        addImage,
        addImageToPage,
        addImageToDocument,
        addImageToBatch,
        addCondition,
        addHint,
        addOperation,
        addImageOperation,
        addPageType,
        addPageTypeCondition,
        addBatchType,
        addBatchTypeCondition,
        addBatchNaming,
        addBatchNamingOnCreate,
        addBatchSeparation,
        addBatchSeparationBasedOnZone,
        addDocumentType,
        addDocumentTypeCondition,
        addDocumentNaming,
        addDocumentNamingOnCreate,
        addDocumentSeparation,
        addDocumentSeparationBasedOnZone,
        addInputType,
        addInputTypeSettings,
        addOutputType,
        addOutputTypeNaming,
        addOutputTypeDestination,
        addOutputTypeCondition,
        addSettingsCondition,
        addDataSourceType,
        addDataSourceList,
        addDataSourceOdbc,
        addDataSourceExcel,
        addDataSourceFolders,
        addDataSourceDrareNo,
        editDataSourceDrareNo,
        autoLearning,
        createProject,
        zoneOperation,
        blobFiltering,
        addCustomBatchNaming,
        addCustomBatchSeparation,
        addCustomBatchIdentification,
        addCustomDocumentNaming,
        addCustomDocumentSeparation,
        addCustomDocumentIdentification,
        selectOnce,
        /// <summary>
        /// The Bates flows are the last sequential values, 48 and 49.
        /// </summary>
        addBatesStampingCondition,
        addBatesStampingExpression,
        /// <summary>
        /// Flags of a plug-in's own wizard (its settings' Edit), above the flows: the item is
        /// named already (no naming page), its connection with database and class, and the
        /// data-source choice.
        /// </summary>
        Named = 0x100,
        /// <summary>
        /// Each flag is a separate bit, so Named | DataSource is 0x500 and keeps both flags.
        /// Because every flow is below 0x100, ANDing a combined value with 0xFF gives back the
        /// flow.
        /// </summary>
        DatabaseAndClass = 0x200,
        DataSource = 0x400,
    }
}
