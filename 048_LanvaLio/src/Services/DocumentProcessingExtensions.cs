/*
 * Submits a local file for document processing, polls until the processing reaches a final state,
 * then loads the full processing record and wraps it in a DocumentProcessingResult. The file is
 * loaded into a BinaryData that lives only until ProcessAsync returns the processing id. That id
 * then drives one LoadShortInfoAsync call per second and a final LoadInfoAsync. The two branches
 * run the same steps and differ only in whether Task.Run receives the cancellation token.
 */
using LanvaLio.FiniteStateMachines;
using LanvaLio.Messages;
using LanvaLio.Services;
using TorroVan.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    public static class DocumentProcessingExtensions
    {
        /// <summary>
        /// Variables may be a JSON string or any other object, which is serialised with
        /// JsonConvert; either way the text is read through a JSON reader into a JRaw on the
        /// request. There is no timeout. The returned task completes only when the processing
        /// reaches Processed, Cancelled, InError or Split, or when the token is cancelled, in which
        /// case it ends as cancelled. Passing default(CancellationToken) still takes the second
        /// branch, because only a null value selects the first.
        /// </summary>
        public static Task<DocumentProcessingResult> ProcessAndWaitAsync(this IDocumentProcessingService documentProcessingService,
            string fileToProcess,
            string importChannel,
            object variables = null,
            CancellationToken? cancellationToken = null)
        {
            // Without a token, Task.Run gets no token, so nothing can stop the polling loop from
            // outside.
            if (cancellationToken == null)
            {
                return Task.Run(async () =>
                {
                    cancellationToken?.ThrowIfCancellationRequested();
                    LanvaLio.Messages.MCode documentProcessingId;

                    // The using block disposes the file data as soon as the processing has been
                    // created; the polling below needs only the returned id.
                    using (BinaryData binaryData = new BinaryData())
                    {
                        binaryData.SetFromFile(fileToProcess, false);
                        MDocumentProcessingCreateData createData = new MDocumentProcessingCreateData
                        {
                            Binary = binaryData,
                            ImportChannel = new LanvaLio.Messages.MCode(importChannel)
                        };

                        if (variables != null)
                        {
                            // A string is used as given and any other object is serialised first;
                            // text that is empty or whitespace leaves Variables unset.
                            string v = variables as string ?? JsonConvert.SerializeObject(variables);
                            if (!string.IsNullOrWhiteSpace(v))
                            {
                                using (StringReader reader = new StringReader(v))
                                using (JsonTextReader jsonTextReader = new JsonTextReader(reader))
                                {
                                    createData.Variables = JRaw.Create(jsonTextReader);
                                }
                            }
                        }

                        documentProcessingId = await documentProcessingService.ProcessAsync(createData);
                    }

                    // Wait for termination
                    bool processingEnded = false;
                    // Each round trip loads only the short info, which carries the state. A fixed
                    // one-second wait follows each check unless the state is final.
                    while (!processingEnded)
                    {
                        cancellationToken?.ThrowIfCancellationRequested();
                        MDocumentProcessingShortInfo documentProcessingShortInfo = await documentProcessingService.LoadShortInfoAsync(documentProcessingId);
                        // Split counts as final here, but DocumentProcessingResult.Status maps it
                        // to Unknown, so a split document yields a result whose HasSucceeded is
                        // false.
                        if (FSM<DocumentProcessingFSM.StateEnum, DocumentProcessingFSM.EventEnum>.Equals(documentProcessingShortInfo.State, DocumentProcessingFSM.StateEnum.Processed) ||
                            FSM<DocumentProcessingFSM.StateEnum, DocumentProcessingFSM.EventEnum>.Equals(documentProcessingShortInfo.State, DocumentProcessingFSM.StateEnum.Cancelled) ||
                            FSM<DocumentProcessingFSM.StateEnum, DocumentProcessingFSM.EventEnum>.Equals(documentProcessingShortInfo.State, DocumentProcessingFSM.StateEnum.InError) ||
                            FSM<DocumentProcessingFSM.StateEnum, DocumentProcessingFSM.EventEnum>.Equals(documentProcessingShortInfo.State, DocumentProcessingFSM.StateEnum.Split))
                        {
                            processingEnded = true;
                        }
                        else
                        {
                            if (cancellationToken != null)
                            {
                                await Task.Delay(1000, cancellationToken.Value);
                            }
                            else
                            {
                                await Task.Delay(1000);
                            }
                        }
                    }

                    // Get result
                    cancellationToken?.ThrowIfCancellationRequested();
                    // The full info is loaded only after a final state is reached. It carries the
                    // id and variables that the result later uses to download the analysis
                    // rendition.
                    MDocumentProcessingInfo documentProcessingInfo = await documentProcessingService.LoadInfoAsync(documentProcessingId);
                    return new DocumentProcessingResult(documentProcessingService, documentProcessingInfo);
                });
            }
            else
            {
                // Passing the token to Task.Run means a token cancelled before the task starts
                // cancels it without running the body. Inside, the token is checked before each
                // poll, during each one-second delay and before the final load.
                return Task.Run(async () =>
                {
                    cancellationToken?.ThrowIfCancellationRequested();
                    LanvaLio.Messages.MCode documentProcessingId;

                    using (BinaryData binaryData = new BinaryData())
                    {
                        binaryData.SetFromFile(fileToProcess, false);
                        MDocumentProcessingCreateData createData = new MDocumentProcessingCreateData
                        {
                            Binary = binaryData,
                            ImportChannel = new LanvaLio.Messages.MCode(importChannel)
                        };

                        if (variables != null)
                        {
                            string v = variables as string ?? JsonConvert.SerializeObject(variables);
                            if (!string.IsNullOrWhiteSpace(v))
                            {
                                using (StringReader reader = new StringReader(v))
                                using (JsonTextReader jsonTextReader = new JsonTextReader(reader))
                                {
                                    createData.Variables = JRaw.Create(jsonTextReader);
                                }
                            }
                        }

                        documentProcessingId = await documentProcessingService.ProcessAsync(createData);
                    }

                    // Wait for termination
                    bool processingEnded = false;
                    while (!processingEnded)
                    {
                        cancellationToken?.ThrowIfCancellationRequested();
                        MDocumentProcessingShortInfo documentProcessingShortInfo = await documentProcessingService.LoadShortInfoAsync(documentProcessingId);
                        if (FSM<DocumentProcessingFSM.StateEnum, DocumentProcessingFSM.EventEnum>.Equals(documentProcessingShortInfo.State, DocumentProcessingFSM.StateEnum.Processed) ||
                            FSM<DocumentProcessingFSM.StateEnum, DocumentProcessingFSM.EventEnum>.Equals(documentProcessingShortInfo.State, DocumentProcessingFSM.StateEnum.Cancelled) ||
                            FSM<DocumentProcessingFSM.StateEnum, DocumentProcessingFSM.EventEnum>.Equals(documentProcessingShortInfo.State, DocumentProcessingFSM.StateEnum.InError) ||
                            FSM<DocumentProcessingFSM.StateEnum, DocumentProcessingFSM.EventEnum>.Equals(documentProcessingShortInfo.State, DocumentProcessingFSM.StateEnum.Split))
                        {
                            processingEnded = true;
                        }
                        else
                        {
                            if (cancellationToken != null)
                            {
                                // Task.Delay with the token ends the wait early and throws when
                                // the token is cancelled, so cancellation is seen within the
                                // current delay rather than after it.
                                await Task.Delay(1000, cancellationToken.Value);
                            }
                            else
                            {
                                await Task.Delay(1000);
                            }
                        }
                    }

                    // Get result
                    cancellationToken?.ThrowIfCancellationRequested();
                    MDocumentProcessingInfo documentProcessingInfo = await documentProcessingService.LoadInfoAsync(documentProcessingId);
                    return new DocumentProcessingResult(documentProcessingService, documentProcessingInfo);
                }, cancellationToken.Value);
            }
        }
    }
}
