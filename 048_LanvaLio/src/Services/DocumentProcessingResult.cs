/*
 * Wraps the final record of one document processing run and exposes its outcome, its variables and
 * the contents of its analysis rendition. The rendition named "output.ianalyze" is downloaded and
 * parsed on first use, then cached. Field values and page rotations are read from that cached JSON
 * through AnalyzeExtractor.
 */
using LanvaLio.FiniteStateMachines;
using LanvaLio.Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public sealed class DocumentProcessingResult
    {
        private readonly MDocumentProcessingInfo processingInfo;
        private readonly IDocumentProcessingService documentProcessingService;

        /// <summary>
        /// Parsed analysis JSON, filled on the first GetAnalyzeResult call; after a failed download
        /// it holds an empty object.
        /// </summary>
        private JObject xAnalyzeResult;
        /// <summary>
        /// Rotations extracted once from the analysis JSON and reused by every later
        /// GetPageRotation call.
        /// </summary>
        private IEnumerable<decimal> pageRotations;

        public enum ProcessingResultStatus
        {
            Succeeded,
            Cancelled,
            InError,
            Unknown
        }

        internal DocumentProcessingResult(IDocumentProcessingService documentProcessingService, MDocumentProcessingInfo processingInfo)
        {
            this.processingInfo = processingInfo;
            this.documentProcessingService = documentProcessingService;
        }

        /// <summary>
        /// Maps three processing states to a status; any other state, such as Split, gives Unknown.
        /// </summary>
        public ProcessingResultStatus Status
        {
            get
            {
                if (FSM<DocumentProcessingFSM.StateEnum,DocumentProcessingFSM.EventEnum>
                        .Equals(processingInfo.State, DocumentProcessingFSM.StateEnum.Cancelled))
                {
                    return ProcessingResultStatus.Cancelled;
                }
                else if (FSM<DocumentProcessingFSM.StateEnum, DocumentProcessingFSM.EventEnum>
                        .Equals(processingInfo.State, DocumentProcessingFSM.StateEnum.InError))
                {
                    return ProcessingResultStatus.InError;
                }
                else if (FSM<DocumentProcessingFSM.StateEnum, DocumentProcessingFSM.EventEnum>
                        .Equals(processingInfo.State, DocumentProcessingFSM.StateEnum.Processed))
                {
                    return ProcessingResultStatus.Succeeded;
                }
                return ProcessingResultStatus.Unknown;
            }
        }

        public bool HasSucceeded => Status == ProcessingResultStatus.Succeeded;

        /// <summary>
        /// A new JRaw is built around the stored variables on each read.
        /// </summary>
        public JRaw Variables => new JRaw(processingInfo.Variables);

        /// <summary>
        /// Each call returns a deep copy of the cached object, so callers can modify it without
        /// affecting later calls. When the download raises a ServiceException, an empty object is
        /// cached before IOException is thrown. Later calls then return an empty object without
        /// retrying the download.
        /// </summary>
        public async Task<JObject> GetAnalyzeResult()
        {
            if (xAnalyzeResult == null)
            {
                try
                {
                    using (var rendition = await documentProcessingService.DownloadAsync(processingInfo.Id, new LanvaLio.Messages.MString { Value = "output.ianalyze" }))
                    {
                        using (StreamReader reader = new StreamReader(rendition.GetReadingStream()))
                        {
                            xAnalyzeResult = JObject.Parse(reader.ReadToEnd());
                        }
                    }
                }
                catch (LanvaLio.Exceptions.ServiceException)
                {
                    xAnalyzeResult = new JObject();
                    throw new IOException("No \"ianalyze\" rendition available.");
                } 
            }
            return new JObject(xAnalyzeResult);
        }

        /// <summary>
        /// pageIndex is zero-based into the Pages array; an index outside it makes ElementAt throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public async Task<decimal> GetPageRotation(int pageIndex)
        {
            if (pageRotations == null)
            {
                JObject analyzeResult = await GetAnalyzeResult();
                if (analyzeResult != null)
                    pageRotations = AnalyzeExtractor.GetPageRotations(analyzeResult);
                else
                    pageRotations = new List<decimal>();
            }
            return pageRotations.ElementAt(pageIndex);
        }

        /// <summary>
        /// fieldNames is passed through unchanged, so null returns every field with non-empty text,
        /// in the order AnalyzeExtractor.GetFields produces.
        /// </summary>
        public async Task<IReadOnlyCollection<AnalyzeField>> GetFieldValues(IEnumerable<string> fieldNames = null)
        {
            JObject analyzeResult = await GetAnalyzeResult();
            if (analyzeResult == null)
                return new System.Collections.ObjectModel.ReadOnlyCollection<AnalyzeField>(new List<AnalyzeField>());
            return AnalyzeExtractor.GetFields(analyzeResult, fieldNames);
        }
    }
}
