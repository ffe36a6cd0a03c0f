using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Flogi
{
    /// <summary>
    /// Internal interface to create a stub for a <see cref="Flog"/> argument.
    /// </summary>
    internal class FlogStub : Ixvera.Proglibs.Ipc2.IStub
    {
        /// <summary>
        /// The stub starts with one reference (see mReferenceCount). The connection handler, the
        /// brokers and the IFlog instance are kept for the stub's lifetime. The brokers are needed
        /// later to marshal the instance on connect and to decode callback arguments.
        /// </summary>
        internal FlogStub(object key, int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers, IFlog instance)
        {
            // The module id is looked up once by name from the connection handler and stored, so
            // it is not resolved again on every call.
            this.mModuleId = ch.GetModuleId("flogi");
            this.Key = key;
            this.Id = id;
            this.mConnection = ch;
            this.mBrokers = brokers;
            this.Instance = instance;
        }

        internal IFlog Instance { get; }
        public int Id { get; }
        public object Key { get; }

        /// <summary>
        /// Log an async method call
        /// </summary>
        /// <param name="methodId">Method id to check</param>
        /// <returns>True if async method call should be logged</returns>
        public bool LogCall(int methodId)
        {
            return true;
        }

        /// <summary>
        /// Handles one incoming call. The request starts with a module id byte and then a function
        /// id, followed by that method's arguments. The arguments must be read in exactly the order
        /// and with the same marshaller types the caller wrote them. Swapping two reads, or reading
        /// an int where a long or enum was sent, shifts every later field and yields wrong values
        /// or a failed decode. The returned stream is the reply, and every known method gets one,
        /// even when it carries no data.
        /// </summary>
        public Ixvera.Proglibs.Ipc2.ByteStream Receive(Ixvera.Proglibs.Ipc2.ByteStream data, Ixvera.Proglibs.Ipc2.ConnectionHandler ch)
        {
            Ixvera.Proglibs.Ipc2.ByteStream replyStream = null;
            // unmarshal module ID
            byte byteModuleId = Ixvera.Proglibs.Ipc2.ByteMarshaller.Decode(data.Reader, ch);
            // unmarshal function ID
            int funcId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
            // Casting an int to an enum never fails in C#. An id with no matching case is not
            // rejected here; it falls through to the default branch.
            FunctionID fid = (FunctionID)funcId;
            switch (fid)
            {
                // On connect, the reply carries a reference to the logging instance plus the
                // server version string. Its size is worked out before anything is written.
                case FunctionID.FLOG__CONNECT:
                    {
                        int bufferSize0 = 0;
                        // The buffer size is the sum of the marshalled sizes of exactly the items
                        // encoded below. For example, if the instance takes A bytes and the
                        // version string takes B bytes, the allocation is A + B. Adding or
                        // removing an encoded field without updating this sum leaves the buffer
                        // too small or leaves trailing bytes.
                        bufferSize0 += FlogMarshaller.SizeOf(Instance);
                        bufferSize0 += Ixvera.Proglibs.Ipc2.StringMarshaller.SizeOf(SERVER_VERSION);
                        replyStream = ch.Allocate(bufferSize0);
                        // Connect has no arguments after the function id, so the request can be
                        // released as soon as the reply buffer exists.
                        ch.Free(data);

                        // The encode order, instance first and then version, is what the caller
                        // decodes. It must match the order the sizes were summed in.
                        FlogMarshaller.Encode(replyStream.Writer, Instance, ch, mBrokers);
                        Ixvera.Proglibs.Ipc2.StringMarshaller.Encode(replyStream.Writer, SERVER_VERSION, ch);
                    }
                    break;
                // Releases references held by the remote side. The amount comes from the caller,
                // so several references can be dropped in one message.
                case FunctionID.FLOG__REMOVE_REF:
                    {
                        // The amount has to be read before the request buffer is freed below.
                        int amount1 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // no return value, send an ack
                        DecreaseReferenceCountLocked(amount1);
                        // A zero-length reply is the acknowledgement. The caller gets a reply
                        // stream even though nothing is returned.
                        replyStream = ch.Allocate(0);
                        ch.Free(data);
                    }
                    break;
                // Sheet info arrives as the job id, six int counters, the production path and the
                // job types, in that order. All reads finish before the request is freed.
                case FunctionID.FLOG_LOG_SHEET_INFO:
                    {
                        string jobId2 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int pageCount2 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int wideSidedPageCount2 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int fogWattCount2 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int fogGrayCount2 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int woAreaIn2 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int woAreaGrayIn2 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string productionPath2 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string jobTypes2 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The request buffer is released once every argument has been decoded.
                        // From here on data must not be read. Any change that reads another field
                        // has to come before this line.
                        ch.Free(data);

                        // The logging implementation runs after the request is released and before
                        // the acknowledgement is allocated. If it throws, no reply is built in
                        // this method.
                        Instance.LogSheetInfo(jobId2, pageCount2, wideSidedPageCount2, fogWattCount2, fogGrayCount2, woAreaIn2, woAreaGrayIn2, productionPath2, jobTypes2);
                        // no return value, send an ack
                        int bufferSize1 = 0;
                        // An empty reply still tells the caller the call was handled.
                        replyStream = ch.Allocate(bufferSize1);
                    }
                    break;
                // The service action type and state are enums with their own marshallers. They
                // come first, before the three strings for resource, user account and workstation
                // name.
                case FunctionID.FLOG_LOG_SERVICE_ACTION:
                    {
                        ServiceActionActionType type3 = ServiceActionActionTypeMarshaller.Decode(data.Reader, ch);
                        ServiceActionActionState state3 = ServiceActionActionStateMarshaller.Decode(data.Reader, ch);
                        string resource3 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string userAccount3 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string workstationName3 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogServiceAction(type3, state3, resource3, userAccount3, workstationName3);
                        // no return value, send an ack
                        int bufferSize2 = 0;
                        replyStream = ch.Allocate(bufferSize2);
                    }
                    break;
                // The error call has the longest mixed layout. Strings and ints alternate: six
                // strings, then the error category int, two strings, three ints, the error process
                // string, and four trailing ints. Each read must keep its type in this sequence.
                case FunctionID.FLOG_LOG_ERROR:
                    {
                        string errorCode4 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string reporterId4 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string resourceId4 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string resourceModel4 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string detailLevel4 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string productionMode4 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // This is an int between strings. Decoding it as a string would misread
                        // every field after it.
                        int errorCategory4 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string customerType4 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string jobId4 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int pageNumber4 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int childAction4 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int parentAction4 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string errorProcess4 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int overruleECPFail4 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int totalPages4 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int emulisyrPresent4 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int embeddedProfile4 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogError(errorCode4, reporterId4, resourceId4, resourceModel4, detailLevel4, productionMode4, errorCategory4, customerType4, jobId4, pageNumber4, childAction4, parentAction4, errorProcess4, overruleECPFail4, totalPages4, emulisyrPresent4, embeddedProfile4);
                        // no return value, send an ack
                        int bufferSize3 = 0;
                        replyStream = ch.Allocate(bufferSize3);
                    }
                    break;
                // The alert light state is a single enum argument.
                case FunctionID.FLOG_LOG_ALERT_LIGHT:
                    {
                        AlertLightState state5 = AlertLightStateMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogAlertLight(state5);
                        // no return value, send an ack
                        int bufferSize4 = 0;
                        replyStream = ch.Allocate(bufferSize4);
                    }
                    break;
                // A single string argument, the reason for the configuration change.
                case FunctionID.FLOG_LOG_SCALABLE_RIP_CHANGE_OF_CONFIGURATION:
                    {
                        string reason6 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogScalableRipChangeOfConfiguration(reason6);
                        // no return value, send an ack
                        int bufferSize5 = 0;
                        replyStream = ch.Allocate(bufferSize5);
                    }
                    break;
                // RIP performance mixes ints and enums with one long, the image data size, in
                // fourth position after the rip type enum. The long takes a separate marshaller
                // from the ints.
                case FunctionID.FLOG_LOG_RIP_PERFORMANCE:
                    {
                        int numberOfStrips7 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int imageResolution7 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        RipPerformanceRipType ripType7 = RipPerformanceRipTypeMarshaller.Decode(data.Reader, ch);
                        // The image data size is decoded as a long, not an int. The caller must
                        // send it at that width or the fields after it shift.
                        long imageDataSize7 = Ixvera.Proglibs.Ipc2.LongMarshaller.Decode(data.Reader, ch);
                        int dataCompressionOfBitmap7 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        RipPerformanceEmulationType emulationType7 = RipPerformanceEmulationTypeMarshaller.Decode(data.Reader, ch);
                        int bitsPerPixEmulation7 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // The emulation profile is the only string in this call. It sits between
                        // the bits-per-pixel int and the smoothing flags.
                        string emultationProfile7 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int overspraySmooth7 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int movingMoirePatternSmooth7 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int fhtCleaning7 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int edgeOverprint7 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int gapOverprint7 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int fhtReplacement7 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogRipPerformance(numberOfStrips7, imageResolution7, ripType7, imageDataSize7, dataCompressionOfBitmap7, emulationType7, bitsPerPixEmulation7, emultationProfile7, overspraySmooth7, movingMoirePatternSmooth7, fhtCleaning7, edgeOverprint7, gapOverprint7, fhtReplacement7);
                        // no return value, send an ack
                        int bufferSize6 = 0;
                        replyStream = ch.Allocate(bufferSize6);
                    }
                    break;
                // Seven int counters in a fixed order, all passed straight through to the logging
                // implementation.
                case FunctionID.FLOG_LOG_VDP_DELIVERSETS_PER_RECORD:
                    {
                        int numberOfInputStreams8 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int numberOfRecords8 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int numberOfRectoVersions8 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int deliverSetsPerContinuousFlow8 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int deliverSetsPerDuplexFlow8 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int deliverSetsPerPartialDuplexFlow8 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int deliversetsPerSimplexFlow8 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogVdpDeliversetsPerRecord(numberOfInputStreams8, numberOfRecords8, numberOfRectoVersions8, deliverSetsPerContinuousFlow8, deliverSetsPerDuplexFlow8, deliverSetsPerPartialDuplexFlow8, deliversetsPerSimplexFlow8);
                        // no return value, send an ack
                        int bufferSize7 = 0;
                        replyStream = ch.Allocate(bufferSize7);
                    }
                    break;
                // Eleven int values describing scheduler and queue state, in the order of the
                // LogJobScheduler parameters.
                case FunctionID.FLOG_LOG_JOB_SCHEDULER:
                    {
                        int totalNumberOfJobs9 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int maxNumberOfConcurrentJobs9 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int waitedFiles9 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int parserQueueWidth9 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int parserQueueLength9 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int fuseQueueWidth9 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int fuseQueueLength9 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int fuseOutputWidth9 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int releaseQueueWidth9 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int releaseQueueLength9 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int outputSpoolerQueueLength9 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogJobScheduler(totalNumberOfJobs9, maxNumberOfConcurrentJobs9, waitedFiles9, parserQueueWidth9, parserQueueLength9, fuseQueueWidth9, fuseQueueLength9, fuseOutputWidth9, releaseQueueWidth9, releaseQueueLength9, outputSpoolerQueueLength9);
                        // no return value, send an ack
                        int bufferSize8 = 0;
                        replyStream = ch.Allocate(bufferSize8);
                    }
                    break;
                // The emulation type is an enum specific to this call. It is a different type from
                // the RIP performance emulation type and uses a different marshaller.
                case FunctionID.FLOG_LOG_TP_PERFORMANCE:
                    {
                        int numberOfStrips10 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int imageResolution10 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        TpPerformanceTpEmulationType tpEmulationType10 = TpPerformanceTpEmulationTypeMarshaller.Decode(data.Reader, ch);
                        int bitsPerPixEmulation10 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string emultationProfile10 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int enhanceEx10 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int onSheetGapFill10 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int ultraHairline10 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogTpPerformance(numberOfStrips10, imageResolution10, tpEmulationType10, bitsPerPixEmulation10, emultationProfile10, enhanceEx10, onSheetGapFill10, ultraHairline10);
                        // no return value, send an ack
                        int bufferSize9 = 0;
                        replyStream = ch.Allocate(bufferSize9);
                    }
                    break;
                // Two strings, five int item counts, then a resolutions string.
                case FunctionID.FLOG_LOG_RUI_CONNECTION:
                    {
                        string actor11 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string target11 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int nrOfBoundItems11 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfActiveItems11 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfQueuedItems11 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfLockedItems11 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfCompletedItems11 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string resolutions11 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogRuiConnection(actor11, target11, nrOfBoundItems11, nrOfActiveItems11, nrOfQueuedItems11, nrOfLockedItems11, nrOfCompletedItems11, resolutions11);
                        // no return value, send an ack
                        int bufferSize10 = 0;
                        replyStream = ch.Allocate(bufferSize10);
                    }
                    break;
                // A single job id string.
                case FunctionID.FLOG_LOG_RUI_FORWARD_JOB:
                    {
                        string jobId12 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogRuiForwardJob(jobId12);
                        // no return value, send an ack
                        int bufferSize11 = 0;
                        replyStream = ch.Allocate(bufferSize11);
                    }
                    break;
                // The job id string comes first, then the duplex and recto ints, then four
                // strings.
                case FunctionID.FLOG_LOG_RUI_SUBMIT_JOB:
                    {
                        string jobId13 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int duplex13 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int recto13 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string panelReaderId13 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string media13 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string pmpId13 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string noObjFlag13 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogRuiSubmitJob(jobId13, duplex13, recto13, panelReaderId13, media13, pmpId13, noObjFlag13);
                        // no return value, send an ack
                        int bufferSize12 = 0;
                        replyStream = ch.Allocate(bufferSize12);
                    }
                    break;
                // The item count int, the grouping method string, the always-new-job int and the
                // job id string.
                case FunctionID.FLOG_LOG_RUI_DRAG_AND_DROP:
                    {
                        int nrOfSelectedItems14 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string groupingMethod14 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int alwaysNewJob14 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string jobId14 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogRuiDragAndDrop(nrOfSelectedItems14, groupingMethod14, alwaysNewJob14, jobId14);
                        // no return value, send an ack
                        int bufferSize13 = 0;
                        replyStream = ch.Allocate(bufferSize13);
                    }
                    break;
                // Two strings: the file name and the submitted job ids. The ids arrive as one
                // string, not as a list.
                case FunctionID.FLOG_LOG_PPML_JOB_CREATOR:
                    {
                        string serviceDataPpmlFileName15 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string submittedJobIds15 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogPpmlJobCreator(serviceDataPpmlFileName15, submittedJobIds15);
                        // no return value, send an ack
                        int bufferSize14 = 0;
                        replyStream = ch.Allocate(bufferSize14);
                    }
                    break;
                // Colour settings for this path: three ints, a string, an int, then a long run of
                // strings and enums. Several enum types come from the print quality settings
                // interface, and each uses that interface's marshaller. Their order here must
                // match the sender exactly.
                case FunctionID.FLOG_LOG_DP_COLOR_SETTINGS:
                    {
                        int onlyOneRgbOi16 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int onlyOneColOi16 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int duplex16 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string panelReaderId16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int nrOfColors16 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string pdlSim16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string paperSim16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string sepSim16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string splitProfileRgbOi16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The paper simulation enum is specific to this call's settings type. It
                        // is a different type from the paper simulation enum decoded in the other
                        // colour settings case.
                        DpColorSettingsPaperSimulation paperSimulation16 = DpColorSettingsPaperSimulationMarshaller.Decode(data.Reader, ch);
                        string groundColorSubstitution16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The rendering intent and overrule-intent pair is decoded twice, first
                        // for RGB here and again for CMYK below, each after its split profile
                        // string.
                        Ixvera.IFace.Printqualitysettings.RenderingIntent rgbIntent16 = Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntent overruleIntentRgb16 = Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntentMarshaller.Decode(data.Reader, ch);
                        string splitProfileCmykOi16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.RenderingIntent cmykIntent16 = Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntent overruleIntentCmyk16 = Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntentMarshaller.Decode(data.Reader, ch);
                        string splitProfileGrayscaleOi16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string splitProfileMonochromeOi16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string ecpGrayscale16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string ecpGrayscaleCorrectionMode16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string ecpRgb16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string ecpRgbCorrectionMode16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.ForceBlackOverprint forceBlackOverprinting16 = Ixvera.IFace.Printqualitysettings.ForceBlackOverprintMarshaller.Decode(data.Reader, ch);
                        string highDensityBlack16 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.ImageMoireReduction imageMoireReduction16 = Ixvera.IFace.Printqualitysettings.ImageMoireReductionMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.BlackpointCompensation blackpointCompensation16 = Ixvera.IFace.Printqualitysettings.BlackpointCompensationMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogDpColorSettings(onlyOneRgbOi16, onlyOneColOi16, duplex16, panelReaderId16, nrOfColors16, pdlSim16, paperSim16, sepSim16, splitProfileRgbOi16, paperSimulation16, groundColorSubstitution16, rgbIntent16, overruleIntentRgb16, splitProfileCmykOi16, cmykIntent16, overruleIntentCmyk16, splitProfileGrayscaleOi16, splitProfileMonochromeOi16, ecpGrayscale16, ecpGrayscaleCorrectionMode16, ecpRgb16, ecpRgbCorrectionMode16, forceBlackOverprinting16, highDensityBlack16, imageMoireReduction16, blackpointCompensation16);
                        // no return value, send an ack
                        int bufferSize15 = 0;
                        replyStream = ch.Allocate(bufferSize15);
                    }
                    break;
                // The second colour settings layout. It adds media and media colour strings, has
                // one rendering intent, and has no overrule intents or moire setting. It cannot
                // share decoding with the previous case.
                case FunctionID.FLOG_LOG_TP_COLOR_SETTINGS:
                    {
                        int onlyOneRgbOi17 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int onlyOneColOi17 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int duplex17 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string panelReaderId17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string media17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int nrOfColors17 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string pdlSim17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string paperSim17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string sepSim17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string ecpRgb17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // This paper simulation enum belongs to this call's settings type and
                        // needs its own marshaller.
                        TpColorSettingsPaperSimulation paperSimulation17 = TpColorSettingsPaperSimulationMarshaller.Decode(data.Reader, ch);
                        string groundColorSubstitution17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mediaColor17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.RenderingIntent rgbIntent17 = Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.Decode(data.Reader, ch);
                        string imageAdjustments17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string workFlowImageAdjustmentModeRgbOi17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string workFlowImageAdjustmentModeCmykOi17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string ecpCmyk17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string ecpCorrectionModeCmyk17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string ecpCorrectionModeRgb17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.BlackpointCompensation blackpointCompensation17 = Ixvera.IFace.Printqualitysettings.BlackpointCompensationMarshaller.Decode(data.Reader, ch);
                        string highDensityBlack17 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogTpColorSettings(onlyOneRgbOi17, onlyOneColOi17, duplex17, panelReaderId17, media17, nrOfColors17, pdlSim17, paperSim17, sepSim17, ecpRgb17, paperSimulation17, groundColorSubstitution17, mediaColor17, rgbIntent17, imageAdjustments17, workFlowImageAdjustmentModeRgbOi17, workFlowImageAdjustmentModeCmykOi17, ecpCmyk17, ecpCorrectionModeCmyk17, ecpCorrectionModeRgb17, blackpointCompensation17, highDensityBlack17);
                        // no return value, send an ack
                        int bufferSize16 = 0;
                        replyStream = ch.Allocate(bufferSize16);
                    }
                    break;
                // A single int flag.
                case FunctionID.FLOG_LOG_JMF_ENABLED:
                    {
                        int enabled18 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogJmfEnabled(enabled18);
                        // no return value, send an ack
                        int bufferSize17 = 0;
                        replyStream = ch.Allocate(bufferSize17);
                    }
                    break;
                // The job id followed by the mandatory and optional key strings.
                case FunctionID.FLOG_LOG_JMF_SUBMIT_JOB:
                    {
                        string jobId19 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mandatoryKeys19 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string optionalKeys19 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogJmfSubmitJob(jobId19, mandatoryKeys19, optionalKeys19);
                        // no return value, send an ack
                        int bufferSize18 = 0;
                        replyStream = ch.Allocate(bufferSize18);
                    }
                    break;
                // Four device description strings.
                case FunctionID.FLOG_LOG_JMF_KNOWN_DEVICES:
                    {
                        string communicationChannelName20 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string famillyName20 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string vendorName20 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string friendlyName20 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogJmfKnownDevices(communicationChannelName20, famillyName20, vendorName20, friendlyName20);
                        // no return value, send an ack
                        int bufferSize19 = 0;
                        replyStream = ch.Allocate(bufferSize19);
                    }
                    break;
                // Eighteen string values, all decoded as strings even where the names suggest
                // numbers or angles. They are passed on unchanged in this order.
                case FunctionID.FLOG_LOG_MEDIA_COLOR_CALIBRATION:
                    {
                        string colorEngineVersion21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string calibrationFileCmyk21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string calibrationFileRgb21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string productionPolicyCmyk21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string productionPolicyRgb21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string linearizationFileCmyk21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string blackPointCompensation21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string calibrationFileGray21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string linearizationFileRgb21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string blackPointCompensationRgb21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string ecpCmykGradation21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string ecpGrayscaleGradation21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string maxBlackCmyk21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string maxBlackGrayscale21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string maxHighDensityBlackRgb21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string registrationColorLabColorCmyk21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string maxIncidentAngleCmyk21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string maxIncidentAngleRgb21 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogMediaColorCalibration(colorEngineVersion21, calibrationFileCmyk21, calibrationFileRgb21, productionPolicyCmyk21, productionPolicyRgb21, linearizationFileCmyk21, blackPointCompensation21, calibrationFileGray21, linearizationFileRgb21, blackPointCompensationRgb21, ecpCmykGradation21, ecpGrayscaleGradation21, maxBlackCmyk21, maxBlackGrayscale21, maxHighDensityBlackRgb21, registrationColorLabColorCmyk21, maxIncidentAngleCmyk21, maxIncidentAngleRgb21);
                        // no return value, send an ack
                        int bufferSize20 = 0;
                        replyStream = ch.Allocate(bufferSize20);
                    }
                    break;
                // Two enums: the main state, then the reason.
                case FunctionID.FLOG_LOG_SYSTEM_STATE:
                    {
                        SystemStateMainState mainState22 = SystemStateMainStateMarshaller.Decode(data.Reader, ch);
                        SystemStateStateReason reason22 = SystemStateStateReasonMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogSystemState(mainState22, reason22);
                        // no return value, send an ack
                        int bufferSize21 = 0;
                        replyStream = ch.Allocate(bufferSize21);
                    }
                    break;
                // A single system mode enum.
                case FunctionID.FLOG_LOG_SYSTEM_MODE:
                    {
                        SystemModeSystemModeType systemMode23 = SystemModeSystemModeTypeMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogSystemMode(systemMode23);
                        // no return value, send an ack
                        int bufferSize22 = 0;
                        replyStream = ch.Allocate(bufferSize22);
                    }
                    break;
                // The counter id enum followed by its int value.
                case FunctionID.FLOG_LOG_COUNTER_INFO:
                    {
                        CounterInfoBillingCounterId counterId24 = CounterInfoBillingCounterIdMarshaller.Decode(data.Reader, ch);
                        int value24 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogCounterInfo(counterId24, value24);
                        // no return value, send an ack
                        int bufferSize23 = 0;
                        replyStream = ch.Allocate(bufferSize23);
                    }
                    break;
                // Job progress starts with the duplex and n-up ints, then the job state enum,
                // before the job id and name strings. The remaining fields are counters, the media
                // string, state ints and impression counts.
                case FunctionID.FLOG_LOG_JOB_PROGRESS:
                    {
                        int duplex25 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nup25 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        JobProgressJobState jobState25 = JobProgressJobStateMarshaller.Decode(data.Reader, ch);
                        string jobId25 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string jobName25 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int nrOfPages25 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfCopies25 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfCompletedCopies25 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string media25 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int jobStateType25 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int jobStateReason25 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int jobStateTransition25 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfImpressions25 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfCompletedImpressions25 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogJobProgress(duplex25, nup25, jobState25, jobId25, jobName25, nrOfPages25, nrOfCopies25, nrOfCompletedCopies25, media25, jobStateType25, jobStateReason25, jobStateTransition25, nrOfImpressions25, nrOfCompletedImpressions25);
                        // no return value, send an ack
                        int bufferSize24 = 0;
                        replyStream = ch.Allocate(bufferSize24);
                    }
                    break;
                // The reject reason enum comes first, followed by strings and ints mixed in a
                // fixed order, ending with four int values.
                case FunctionID.FLOG_LOG_SENTRY_REJECT:
                    {
                        SentryRejectReason rejectReason26 = SentryRejectReasonMarshaller.Decode(data.Reader, ch);
                        string actor26 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string device26 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int sentryResult26 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int deltaE26 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int deltaL26 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string media26 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int pagenumber26 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int numberOfTries26 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int sentryStatus26 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int ignoREJECT26 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogSentryReject(rejectReason26, actor26, device26, sentryResult26, deltaE26, deltaL26, media26, pagenumber26, numberOfTries26, sentryStatus26, ignoREJECT26);
                        // no return value, send an ack
                        int bufferSize25 = 0;
                        replyStream = ch.Allocate(bufferSize25);
                    }
                    break;
                // The pack name string, the import result enum, then the template name string.
                case FunctionID.FLOG_LOG_MEDIA_PACK_IMPORT:
                    {
                        string packName27 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        MediaPackImportMediaPackImportResult result27 = MediaPackImportMediaPackImportResultMarshaller.Decode(data.Reader, ch);
                        string templateName27 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogMediaPackImport(packName27, result27, templateName27);
                        // no return value, send an ack
                        int bufferSize26 = 0;
                        replyStream = ch.Allocate(bufferSize26);
                    }
                    break;
                // Three strings, three ints, a client name string, four ints and three trailing
                // strings.
                case FunctionID.FLOG_LOG_MEDIA_PARAMETER_EDIT:
                    {
                        string creatorIdMedia28 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mediaIdMedia28 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mediaName28 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int aivEthernet28 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int aivPrinter28 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int aivStandalone28 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string clientName28 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int value28 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int ethernetGlVersion28 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int mediaTypeVersion28 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int ecnVersion28 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string ripType28 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string printMode28 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string parameterName28 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogMediaParameterEdit(creatorIdMedia28, mediaIdMedia28, mediaName28, aivEthernet28, aivPrinter28, aivStandalone28, clientName28, value28, ethernetGlVersion28, mediaTypeVersion28, ecnVersion28, ripType28, printMode28, parameterName28);
                        // no return value, send an ack
                        int bufferSize27 = 0;
                        replyStream = ch.Allocate(bufferSize27);
                    }
                    break;
                // Two ints: the value and the calibration run type. The next case decodes the same
                // two fields but calls a different logging method.
                case FunctionID.FLOG_LOG_ENGINE_CALIBRATION:
                    {
                        int value29 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int typeOfCalibrationRun29 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogEngineCalibration(value29, typeOfCalibrationRun29);
                        // no return value, send an ack
                        int bufferSize28 = 0;
                        replyStream = ch.Allocate(bufferSize28);
                    }
                    break;
                // Same layout as engine calibration. Only the target method differs.
                case FunctionID.FLOG_LOG_MEDIA_FAMILY_CALIBRATION:
                    {
                        int value30 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int typeOfCalibrationRun30 = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogMediaFamilyCalibration(value30, typeOfCalibrationRun30);
                        // no return value, send an ack
                        int bufferSize29 = 0;
                        replyStream = ch.Allocate(bufferSize29);
                    }
                    break;
                // Five strings. The value is a string here, unlike the int value in media
                // parameter edit.
                case FunctionID.FLOG_LOG_MPM_PARAMETER_EDIT:
                    {
                        string creatorIdMedia31 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mpmName31 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mpmType31 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string parameterName31 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string value31 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogMpmParameterEdit(creatorIdMedia31, mpmName31, mpmType31, parameterName31, value31);
                        // no return value, send an ack
                        int bufferSize30 = 0;
                        replyStream = ch.Allocate(bufferSize30);
                    }
                    break;
                // Four strings.
                case FunctionID.FLOG_LOG_TUNABLE_RANGE_EDIT:
                    {
                        string creatorIdMedia32 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mpmName32 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string id32 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string value32 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogTunableRangeEdit(creatorIdMedia32, mpmName32, id32, value32);
                        // no return value, send an ack
                        int bufferSize31 = 0;
                        replyStream = ch.Allocate(bufferSize31);
                    }
                    break;
                // A single string naming the target RIP software.
                case FunctionID.FLOG_LOG_RIP_VENDOR_ID:
                    {
                        string targetRipSoftware33 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogRipVendorId(targetRipSoftware33);
                        // no return value, send an ack
                        int bufferSize32 = 0;
                        replyStream = ch.Allocate(bufferSize32);
                    }
                    break;
                // The callback is decoded with the brokers, because it refers to an object on the
                // caller's side rather than to plain data.
                case FunctionID.FLOG_REGISTER_CALLBACK:
                    {
                        // The decode uses mBrokers, which is the reason the stub keeps the brokers
                        // after construction.
                        IFlogCallback callback34 = FlogCallbackMarshaller.Decode(data.Reader, ch, mBrokers);
                        ch.Free(data);

                        Instance.RegisterCallback(callback34);
                        // no return value, send an ack
                        int bufferSize33 = 0;
                        replyStream = ch.Allocate(bufferSize33);
                    }
                    break;
                // Unregister carries no arguments, so the request is freed straight away.
                case FunctionID.FLOG_UNREGISTER_CALLBACK:
                    {
                        ch.Free(data);

                        Instance.UnregisterCallback();
                        // no return value, send an ack
                        int bufferSize34 = 0;
                        replyStream = ch.Allocate(bufferSize34);
                    }
                    break;
                default:
                    {
                        // An unknown function id is reported as fatal, with the numeric id in the
                        // message. No reply stream is allocated in this branch, and the request
                        // buffer is not freed here.
                        Dus.Fatal("Unsupported method: " + funcId);
                    }
                    break;
            }
            // For every handled case this is a freshly allocated stream. For connect it holds the
            // encoded data; for all other handled cases it is empty.
            return replyStream;
        }

        /// <summary>
        /// Called when another remote reference to this stub is handed out. There is no locking in
        /// this method.
        /// </summary>
        public void IncreaseReferenceCount()
        {
            mReferenceCount++;
        }

        /// <summary>
        /// Subtracts the given amount and returns the count that is left. A result of zero means no
        /// references remain. For example, the initial count of 1 minus an amount of 1 returns 0.
        /// Going below zero trips the assertion.
        /// </summary>
        public int DecreaseReferenceCount(int amount)
        {
            mReferenceCount -= amount;
            // A negative count means more references were released than were taken.
            Dus.Assert(mReferenceCount >= 0, "Negative reference count");
            return mReferenceCount;
        }

        /// <summary>
        /// Sends the decrement to the connection handler instead of changing the count here. The
        /// handler gets the stub and the IFlog type together with the amount.
        /// </summary>
        private void DecreaseReferenceCountLocked(int amount)
        {
            mConnection.DecreaseStubReferenceCount((Ixvera.Proglibs.Ipc2.IStub)this, amount, typeof(IFlog));
        }

        private readonly byte mModuleId;
        private readonly Ixvera.Proglibs.Ipc2.ConnectionHandler mConnection;
        private readonly IInterfaceBrokers mBrokers;

        /// <summary>
        /// Sent to the caller in the connect reply. Its marshalled size is counted when the connect
        /// reply buffer is sized.
        /// </summary>
        const string SERVER_VERSION = "0.1.0";
        /// <summary>
        /// Starts at one, because the stub is created with one reference already held.
        /// </summary>
        int mReferenceCount = 1;
    }
}
