/*
 * Exposes one IFlog object over an Ipc2 connection. Receive reads a module byte and an int
 * function id from each request, decodes that call's arguments in a fixed order, frees the
 * request, calls the matching IFlog method on Instance and returns a reply stream. The connect
 * call replies with the encoded instance and a version string. Every other handled call replies
 * with a zero-length stream that serves as an acknowledgement. A reference count starts at one on
 * the stub, but a remove-ref request does not change it directly: the amount is handed to the
 * connection handler together with this stub and the IFlog type. The broker set given at
 * construction is used both to encode the instance on connect and to decode a callback object on
 * registration.
 */
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Flogi
{
    /// <summary>
    /// Internal interface to create a stub for a <see cref="IFlog"/> argument.
    /// </summary>
    internal class FlogStub : Ixvera.Proglibs.Ipc2.IStub
    {
        /// <summary>
        /// Stores everything Receive and the reference-count methods need later. The module id is
        /// looked up once, under a fixed name, through the handler passed in here. Key and Id are
        /// kept exactly as given for the IStub properties, and nothing in this class reads them
        /// back.
        /// </summary>
        internal FlogStub(object key, int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers, IFlog instance)
        {
            this.mModuleId = ch.GetModuleId("flogi");
            this.Key = key;
            this.Id = id;
            // The handler is kept because DecreaseReferenceCountLocked forwards remove-ref amounts
            // to it. Receive itself works with the handler passed on each call, not with this
            // field.
            this.mConnection = ch;
            // Two places need the brokers: FlogMarshaller.Encode in the connect reply, and
            // FlogCallbackMarshaller.Decode when a callback is registered.
            this.mBrokers = brokers;
            // Every handled request except connect and remove-ref ends in a call on this object.
            // Connect does not call it; connect encodes the object itself into the reply.
            this.Instance = instance;
        }

        /// <summary>
        /// Get-only and assigned only in the constructor, so a stub serves the same IFlog target
        /// for its whole life.
        /// </summary>
        internal IFlog Instance { get; }
        /// <summary>
        /// Id and Key exist for the IStub contract. Within this class they are only assigned, never
        /// compared or used in dispatch.
        /// </summary>
        public int Id { get; }
        public object Key { get; }

        /// <summary>
        /// Log an async method call
        /// </summary>
        /// <param name="methodId">Method id to check</param>
        /// <returns>True if async method call should be logged</returns>
        public bool LogCall(int methodId)
        {
            // The id is never examined. Every method id, including one that Receive would send to
            // its default branch, is reported as one to log.
            return true;
        }

        /// <summary>
        /// Handles one request and returns its reply. The request must start with a module byte and
        /// an int function id. That function's arguments follow in exactly the order the matching
        /// case reads them. Reads on data.Reader are sequential with no field tags, so one missing,
        /// extra or differently typed field shifts every read after it. Each handled case reads all
        /// of its arguments before freeing the request. After that, it allocates the reply through
        /// the same handler.
        /// </summary>
        public Ixvera.Proglibs.Ipc2.ByteStream Receive(Ixvera.Proglibs.Ipc2.ByteStream data, Ixvera.Proglibs.Ipc2.ConnectionHandler ch)
        {
            // Remains null until a case assigns it. Every handled case assigns it, either as a
            // sized reply for connect or as a zero-length acknowledgement for the rest.
            Ixvera.Proglibs.Ipc2.ByteStream replyStream = null;
            // unmarshal module ID
            byte byteModuleId = Ixvera.Proglibs.Ipc2.ByteMarshaller.Decode(data.Reader, ch);
            // unmarshal function ID
            int funcId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
            // The int is cast straight to FunctionID without a range check. An id that matches no
            // case label lands in the default branch; the cast itself does not reject it.
            FunctionID fid = (FunctionID)funcId;
            // Each case has its own braces, so names such as jobId, size or mediaName can be
            // declared again in later cases without clashing.
            switch (fid)
            {
                // The connect reply is the only one with a payload. Its size is computed first as
                // the sum of the SizeOf results for the instance and the version string, and the
                // buffer is allocated at that size. A field added here must be added both to that
                // sum and to the encode sequence below, or the writes would not match the
                // allocation.
                case FunctionID.FLOG__CONNECT:
                    {
                        int bufferSize0 = 0;
                        bufferSize0 += FlogMarshaller.SizeOf(Instance);
                        bufferSize0 += Ixvera.Proglibs.Ipc2.StringMarshaller.SizeOf(SERVER_VERSION);
                        replyStream = ch.Allocate(bufferSize0);
                        // The request is freed after the reply buffer is allocated but before
                        // anything is written to it. Connect carries no arguments past the
                        // function id, so nothing more is read from data.
                        ch.Free(data);

                        // The instance is written first and the version string second, the same
                        // order in which their sizes were summed above. The brokers are passed so
                        // the instance can be encoded for the connection.
                        FlogMarshaller.Encode(replyStream.Writer, Instance, ch, mBrokers);
                        Ixvera.Proglibs.Ipc2.StringMarshaller.Encode(replyStream.Writer, SERVER_VERSION, ch);
                    }
                    break;
                // Remove-ref carries a single int amount. The instance is not called. Instead the
                // amount goes to the connection handler through DecreaseReferenceCountLocked, and
                // the ack is allocated afterwards.
                case FunctionID.FLOG__REMOVE_REF:
                    {
                        // The amount is forwarded as decoded, with no check here. For example, an
                        // amount of 3 asks the connection to drop three references in one call
                        // rather than one at a time.
                        int amount = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // no return value, send an ack
                        DecreaseReferenceCountLocked(amount);
                        replyStream = ch.Allocate(0);
                        // Unlike the other argument-carrying cases, the request is freed only
                        // after the count has been handed on and the ack allocated. The amount was
                        // already read into a local, so this order does not affect what is
                        // forwarded.
                        ch.Free(data);
                    }
                    break;
                // Sheet info arrives as the job file name, six ints (ids and counts), the CEI
                // session id and the CEI request status, in that order. All reads finish before the
                // request is freed.
                case FunctionID.FLOG_LOG_SHEET_INFO:
                    {
                        // The job file name is the first field, and it is a string. Reading it
                        // with IntMarshaller would misalign all nine fields.
                        string jobFileName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int jobId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int jobCount = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int sheetInJobCount = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int copyCount = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int sheetInCopyCount = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // The CEI request id is the sixth int. It is read before the two CEI
                        // strings, even though the instance method lists it next to them.
                        int ceiRequestId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string ceiSessionId = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string ceiRequestStatus = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The free comes only after the ninth and last read. Instance.LogSheetInfo
                        // runs after this point, so it must rely only on the decoded locals and
                        // never on the request stream.
                        ch.Free(data);

                        Instance.LogSheetInfo(jobFileName, jobId, jobCount, sheetInJobCount, copyCount, sheetInCopyCount, ceiRequestId, ceiSessionId, ceiRequestStatus);
                        // no return value, send an ack
                        int bufferSize1 = 0;
                        // The zero-length reply is the whole acknowledgement. The numbered
                        // bufferSize locals in this and the following cases always stay 0 and only
                        // name that size.
                        replyStream = ch.Allocate(bufferSize1);
                    }
                    break;
                // The service action type and state are enums with their own marshallers. They
                // come first, before the three strings for the test MRI, name and type.
                case FunctionID.FLOG_LOG_SERVICE_ACTION:
                    {
                        // Each enum is read through its own marshaller, not through IntMarshaller.
                        // How many bytes each one takes on the wire is therefore decided by that
                        // marshaller.
                        ServiceActionActionType action = ServiceActionActionTypeMarshaller.Decode(data.Reader, ch);
                        ServiceActionActionState state = ServiceActionActionStateMarshaller.Decode(data.Reader, ch);
                        string testMri = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string testName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string testType = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        // The five decoded values are passed in their decode order. The two enums
                        // lead, then the three strings.
                        Instance.LogServiceAction(action, state, testMri, testName, testType);
                        // no return value, send an ack
                        int bufferSize2 = 0;
                        replyStream = ch.Allocate(bufferSize2);
                    }
                    break;
                // The error call has the longest mixed layout. Strings and ints alternate: six
                // strings, then the job media info flag, two strings, three ints, the media colour
                // string, and four trailing ints. Each read must keep its type in this sequence.
                case FunctionID.FLOG_LOG_ERROR:
                    {
                        string errorCode = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mri = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string type = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string errorDetails = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The time of occurrence arrives as a string. It is passed on unparsed, so
                        // its format is whatever the sender wrote.
                        string dateTimeOfOccurrence = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string counter = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // This availability flag is an int, not a bool. The media fields after it
                        // are decoded whether it is zero or not, so the sender must always include
                        // them.
                        int jobMediaInfoAvailable = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // From here, ten fields form a media block: name, type, width, height,
                        // weight, colour, punch count, tab inclusive, insert and cycle length. The
                        // same block, in the same order, appears in the job progress, sentry
                        // reject and media parameter edit cases.
                        string mediaName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mediaType = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int mediaWidth = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int mediaHeight = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int mediaWeight = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string mediaColor = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int punchCount = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int tabInclusive = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int insert = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int cycleLength = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // Seventeen fields have been consumed at this point: eight strings and
                        // nine ints. Only then is the request released.
                        ch.Free(data);

                        Instance.LogError(errorCode, mri, type, errorDetails, dateTimeOfOccurrence, counter, jobMediaInfoAvailable, mediaName, mediaType, mediaWidth, mediaHeight, mediaWeight, mediaColor, punchCount, tabInclusive, insert, cycleLength);
                        // no return value, send an ack
                        int bufferSize3 = 0;
                        replyStream = ch.Allocate(bufferSize3);
                    }
                    break;
                // One enum argument, read with the alert light marshaller. Nothing follows it in
                // the request.
                case FunctionID.FLOG_LOG_ALERT_LIGHT:
                    {
                        AlertLightState alertLightState = AlertLightStateMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogAlertLight(alertLightState);
                        // no return value, send an ack
                        int bufferSize4 = 0;
                        replyStream = ch.Allocate(bufferSize4);
                    }
                    break;
                // A single string argument, the changes to the configuration.
                case FunctionID.FLOG_LOG_SCALABLE_RIP_CHANGE_OF_CONFIGURATION:
                    {
                        string changes = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        // The changes string reaches the instance exactly as decoded. This stub
                        // does not split, trim or validate it.
                        Instance.LogScalableRipChangeOfConfiguration(changes);
                        // no return value, send an ack
                        int bufferSize5 = 0;
                        replyStream = ch.Allocate(bufferSize5);
                    }
                    break;
                // RIP performance mixes ints and enums with one long, the job size, in
                // fourth position after the rip type enum. The long takes a separate marshaller
                // from the ints.
                case FunctionID.FLOG_LOG_RIP_PERFORMANCE:
                    {
                        // The two ids come first as plain ints, ahead of the rip type enum. The
                        // job size long follows that enum.
                        int jobId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int jobInputId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        RipPerformanceRipType ripType = RipPerformanceRipTypeMarshaller.Decode(data.Reader, ch);
                        // The job size is decoded as a long, not an int. The caller must
                        // send it at that width or the fields after it shift.
                        long jobSize = Ixvera.Proglibs.Ipc2.LongMarshaller.Decode(data.Reader, ch);
                        int spoolTime = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // A second enum, separate from the rip type and read with its own
                        // marshaller. It comes after spool time and before the page count.
                        RipPerformanceEmulationType emulationType = RipPerformanceEmulationTypeMarshaller.Decode(data.Reader, ch);
                        int pages = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // The size is the only string in this call. It sits between the pages int
                        // and the resolution ints.
                        string size = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int resolutionX = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int resolutionY = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // The last four ints are total, rip, perceived and normalized time, in
                        // that order. Together with the two resolution ints they make six trailing
                        // ints.
                        int totalTime = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int ripTime = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int perceivedRipTime = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int normalizedRipTime = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // Fourteen fields are read before the free: ten ints, two enums, one long
                        // and one string.
                        ch.Free(data);

                        Instance.LogRipPerformance(jobId, jobInputId, ripType, jobSize, spoolTime, emulationType, pages, size, resolutionX, resolutionY, totalTime, ripTime, perceivedRipTime, normalizedRipTime);
                        // no return value, send an ack
                        int bufferSize6 = 0;
                        replyStream = ch.Allocate(bufferSize6);
                    }
                    break;
                // Seven ints and nothing else, in this order: bundle id, input id, maximum
                // deliversets per record, pages per record, minimum pages, maximum pages, copies.
                // The instance receives them in that same order.
                case FunctionID.FLOG_LOG_VDP_DELIVERSETS_PER_RECORD:
                    {
                        int bundleId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int jobInputId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int maxDeliversetsPerRecord = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int pagesPerRecord = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int minPagesPerRecord = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int maxPagesPerRecord = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int copies = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // All reads use IntMarshaller, so swapping any two fields at the sender
                        // would not misalign the stream. It would only swap their values.
                        ch.Free(data);

                        Instance.LogVdpDeliversetsPerRecord(bundleId, jobInputId, maxDeliversetsPerRecord, pagesPerRecord, minPagesPerRecord, maxPagesPerRecord, copies);
                        // no return value, send an ack
                        int bufferSize7 = 0;
                        replyStream = ch.Allocate(bufferSize7);
                    }
                    break;
                // Eleven ints and no other type. The ids come first, then the calculated and real
                // times, the image count and five switch counters.
                case FunctionID.FLOG_LOG_JOB_SCHEDULER:
                    {
                        int jobId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int bundleId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int jobInputId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int calculatedTime = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int realTime = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfImages = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfPlexitySwitches = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfSizeSwitches = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfColorSwitches = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfTemperatureSwitches = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfPrcSpdSwitches = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        // The five counters go to the instance in decode order: plexity, size,
                        // colour, temperature and the final speed switch counter.
                        Instance.LogJobScheduler(jobId, bundleId, jobInputId, calculatedTime, realTime, nrOfImages, nrOfPlexitySwitches, nrOfSizeSwitches, nrOfColorSwitches, nrOfTemperatureSwitches, nrOfPrcSpdSwitches);
                        // no return value, send an ack
                        int bufferSize8 = 0;
                        replyStream = ch.Allocate(bufferSize8);
                    }
                    break;
                // This case reads job id, input id, emulation enum, pages, size, the two
                // resolutions and total time, in the same order as the RIP performance case. It
                // has no rip type, job size, spool time or rip timing fields, and its emulation
                // enum uses a different marshaller.
                case FunctionID.FLOG_LOG_TP_PERFORMANCE:
                    {
                        int jobId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int jobInputId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        TpPerformanceTpEmulationType emulationType = TpPerformanceTpEmulationTypeMarshaller.Decode(data.Reader, ch);
                        int pages = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // The size is a string, placed between the page count and the resolution
                        // ints, as in the RIP performance layout.
                        string size = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int resolutionX = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int resolutionY = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int totalTime = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // Eight fields are consumed before the free.
                        ch.Free(data);

                        Instance.LogTpPerformance(jobId, jobInputId, emulationType, pages, size, resolutionX, resolutionY, totalTime);
                        // no return value, send an ack
                        int bufferSize9 = 0;
                        replyStream = ch.Allocate(bufferSize9);
                    }
                    break;
                // Two strings, four viewport and screen size ints, a printer count, then a language
                // string.
                case FunctionID.FLOG_LOG_RUI_CONNECTION:
                    {
                        string agent = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string platform = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // Width is read before height for the viewport, and again for the screen.
                        // The instance receives the four ints in that same order.
                        int viewportWidth = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int viewportHeight = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int screenWidth = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int screenHeight = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nrOfConnectedPrinters = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // The language string is the last field. It is read only after the printer
                        // count int.
                        string language = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogRuiConnection(agent, platform, viewportWidth, viewportHeight, screenWidth, screenHeight, nrOfConnectedPrinters, language);
                        // no return value, send an ack
                        int bufferSize10 = 0;
                        replyStream = ch.Allocate(bufferSize10);
                    }
                    break;
                // A single host string.
                case FunctionID.FLOG_LOG_RUI_FORWARD_JOB:
                    {
                        string host = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogRuiForwardJob(host);
                        // no return value, send an ack
                        int bufferSize11 = 0;
                        replyStream = ch.Allocate(bufferSize11);
                    }
                    break;
                // The advanced flag string comes first, then the printer id and copy count ints,
                // then four strings.
                case FunctionID.FLOG_LOG_RUI_SUBMIT_JOB:
                    {
                        // The advanced flag arrives as a string, not an int or enum, and is passed
                        // on unconverted.
                        string isAdvanced = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int printerId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int nofCopies = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string queueName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string jobName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string awfName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The ticket flag is the fourth string after the two ints. Like the
                        // advanced flag, it stays a string.
                        string generateTicket = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogRuiSubmitJob(isAdvanced, printerId, nofCopies, queueName, jobName, awfName, generateTicket);
                        // no return value, send an ack
                        int bufferSize12 = 0;
                        replyStream = ch.Allocate(bufferSize12);
                    }
                    break;
                // The file count int, the file name string, the printer id int and the queue name
                // string.
                case FunctionID.FLOG_LOG_RUI_DRAG_AND_DROP:
                    {
                        int numberOfFiles = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // The file name string sits between the two ints, so the file count and
                        // printer id are not adjacent on the wire.
                        string fileName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int printerId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string queueName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogRuiDragAndDrop(numberOfFiles, fileName, printerId, queueName);
                        // no return value, send an ack
                        int bufferSize13 = 0;
                        replyStream = ch.Allocate(bufferSize13);
                    }
                    break;
                // Two strings: the creator name and the error flag.
                case FunctionID.FLOG_LOG_PPML_JOB_CREATOR:
                    {
                        string creatorName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The error flag is a string, not a bool, and is passed on unconverted.
                        string hasError = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogPpmlJobCreator(creatorName, hasError);
                        // no return value, send an ack
                        int bufferSize14 = 0;
                        replyStream = ch.Allocate(bufferSize14);
                    }
                    break;
                // Twenty-six fields. The ints sit at positions 1, 2, 3 and 5. Enums sit at
                // positions 10, 12, 13, 15, 16, 23, 25 and 26, and all the rest are strings. The
                // paper simulation enum uses a marshaller from this namespace; the other enums
                // come from the print quality settings namespace.
                case FunctionID.FLOG_LOG_DP_COLOR_SETTINGS:
                    {
                        int jobRipId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int jobReceptionId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int jobInputId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string jobName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int pageNumber = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string mediaFamily = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mediaPrintMode = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string outputProfile = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string simulationProfile = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        DpColorSettingsPaperSimulation paperSimulation = DpColorSettingsPaperSimulationMarshaller.Decode(data.Reader, ch);
                        // The RGB input profile string opens the first of two profile, intent and
                        // overrule groups. The CMYK group below has the same shape.
                        string deviceRgbInputProfile = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The rendering intent and overrule-intent pair is decoded twice, first
                        // for RGB here and again for CMYK below, each after its input profile
                        // string.
                        Ixvera.IFace.Printqualitysettings.RenderingIntent deviceRgbRenderIntent = Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntent overruleRgbProfile = Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntentMarshaller.Decode(data.Reader, ch);
                        // The CMYK input profile opens the second group and is followed by its own
                        // intent and overrule pair.
                        string deviceCmykInputProfile = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.RenderingIntent deviceCmykRenderIntent = Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntent overruleCmykProfile = Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntentMarshaller.Decode(data.Reader, ch);
                        // Six strings follow in a row: spot colour matching, black and white,
                        // black preservation, CMYK saturation compliance, overprint simulation and
                        // output intent.
                        string spotColorMatching = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string blackAndWhite = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string blackPreservation = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string cmykSaturationIntentIccCompliant = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string pdfOverprintSimulation = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string pdfxOutputIntent = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The force-black-overprint enum sits between two runs of strings. It is
                        // easy to misread as a string when changing this layout.
                        Ixvera.IFace.Printqualitysettings.ForceBlackOverprint forceBlackOverprint = Ixvera.IFace.Printqualitysettings.ForceBlackOverprintMarshaller.Decode(data.Reader, ch);
                        string imageSmoothing = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The last two fields are both enums, each with its own marshaller: moire
                        // reduction, then black point compensation.
                        Ixvera.IFace.Printqualitysettings.ImageMoireReduction imageMoireReduction = Ixvera.IFace.Printqualitysettings.ImageMoireReductionMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.BlackpointCompensation blackPointCompensation = Ixvera.IFace.Printqualitysettings.BlackpointCompensationMarshaller.Decode(data.Reader, ch);
                        // All twenty-six reads finish before the request is released and the
                        // instance is called.
                        ch.Free(data);

                        Instance.LogDpColorSettings(jobRipId, jobReceptionId, jobInputId, jobName, pageNumber, mediaFamily, mediaPrintMode, outputProfile, simulationProfile, paperSimulation, deviceRgbInputProfile, deviceRgbRenderIntent, overruleRgbProfile, deviceCmykInputProfile, deviceCmykRenderIntent, overruleCmykProfile, spotColorMatching, blackAndWhite, blackPreservation, cmykSaturationIntentIccCompliant, pdfOverprintSimulation, pdfxOutputIntent, forceBlackOverprint, imageSmoothing, imageMoireReduction, blackPointCompensation);
                        // no return value, send an ack
                        int bufferSize15 = 0;
                        replyStream = ch.Allocate(bufferSize15);
                    }
                    break;
                // The second colour settings layout. It adds a setup name string, has
                // one rendering intent, and has no overrule intents or moire setting. It cannot
                // share decoding with the previous case.
                case FunctionID.FLOG_LOG_TP_COLOR_SETTINGS:
                    {
                        int jobRipId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int jobReceptionId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int jobInputId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string jobName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The setup name sits between the job name and the page number. Up to the
                        // paper simulation enum, every field is therefore one position later than
                        // in the DP colour settings layout.
                        string setupName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int pageNumber = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string mediaFamily = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mediaPrintMode = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string outputProfile = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string simulationProfile = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // This paper simulation enum has its own TP type and marshaller, distinct
                        // from the DP one.
                        TpColorSettingsPaperSimulation paperSimulation = TpColorSettingsPaperSimulationMarshaller.Decode(data.Reader, ch);
                        string defaultRgbInputProfile = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // Both default input profiles are read before the single rendering intent.
                        // In the DP layout, by contrast, each input profile is followed directly
                        // by its own intent pair.
                        string defaultCmykInputProfile = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.RenderingIntent defaultRenderIntent = Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.Decode(data.Reader, ch);
                        string blackAndWhite = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // Five strings follow the intent: black and white, ignore toner curve,
                        // ignore embedded output profile, black preservation and all-to-black.
                        // Overprint simulation comes next.
                        string ignoreTonerTransferCurve = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string ignoreEmbeddedOutputProfile = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string blackPreservation = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string pdfAllToBlack = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string pdfOverprintSimulation = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        Ixvera.IFace.Printqualitysettings.BlackpointCompensation blackPointCompensation = Ixvera.IFace.Printqualitysettings.BlackpointCompensationMarshaller.Decode(data.Reader, ch);
                        // The MICR mode string is the twenty-second and last field. It comes after
                        // the black point compensation enum.
                        string micrMode = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogTpColorSettings(jobRipId, jobReceptionId, jobInputId, jobName, setupName, pageNumber, mediaFamily, mediaPrintMode, outputProfile, simulationProfile, paperSimulation, defaultRgbInputProfile, defaultCmykInputProfile, defaultRenderIntent, blackAndWhite, ignoreTonerTransferCurve, ignoreEmbeddedOutputProfile, blackPreservation, pdfAllToBlack, pdfOverprintSimulation, blackPointCompensation, micrMode);
                        // no return value, send an ack
                        int bufferSize16 = 0;
                        replyStream = ch.Allocate(bufferSize16);
                    }
                    break;
                case FunctionID.FLOG_LOG_JMF_ENABLED:
                    {
                        // The flag is an int and is passed on as decoded. The stub gives no
                        // meaning to particular values.
                        int enabled = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogJmfEnabled(enabled);
                        // no return value, send an ack
                        int bufferSize17 = 0;
                        replyStream = ch.Allocate(bufferSize17);
                    }
                    break;
                // The sender id followed by the agent name and version strings.
                case FunctionID.FLOG_LOG_JMF_SUBMIT_JOB:
                    {
                        string senderId = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string agentName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string agentVersion = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        // The three strings reach the instance in decode order: sender, agent
                        // name, agent version.
                        Instance.LogJmfSubmitJob(senderId, agentName, agentVersion);
                        // no return value, send an ack
                        int bufferSize18 = 0;
                        replyStream = ch.Allocate(bufferSize18);
                    }
                    break;
                // Four strings: the sender id, the agent name and version, and the JMF version.
                case FunctionID.FLOG_LOG_JMF_KNOWN_DEVICES:
                    {
                        string senderId = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string agentName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string agentVersion = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The JMF version is the only field this call adds to the submit-job
                        // layout above.
                        string jmfVersion = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogJmfKnownDevices(senderId, agentName, agentVersion, jmfVersion);
                        // no return value, send an ack
                        int bufferSize19 = 0;
                        replyStream = ch.Allocate(bufferSize19);
                    }
                    break;
                // Eighteen string values, all decoded as strings even where the names suggest
                // numbers. They are passed on unchanged in this order.
                case FunctionID.FLOG_LOG_MEDIA_COLOR_CALIBRATION:
                    {
                        string mediaFamily = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mediaPrintMode = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The layout is four front stripes, then four back stripes, then front and
                        // back values in cyan, magenta, yellow, black order. Every field is a
                        // string, so a sender that swaps two of them causes no misalignment. The
                        // values would simply land in the wrong parameters.
                        string frontMeasurementsStripe1 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string frontMeasurementsStripe2 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string frontMeasurementsStripe3 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string frontMeasurementsStripe4 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string backMeasurementsStripe1 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string backMeasurementsStripe2 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string backMeasurementsStripe3 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string backMeasurementsStripe4 = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string frontDtwCyan = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string frontDtwMagenta = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string frontDtwYellow = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string frontDtwBlack = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string backDtwCyan = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string backDtwMagenta = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string backDtwYellow = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string backDtwBlack = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // Eighteen string reads in total before the free.
                        ch.Free(data);

                        Instance.LogMediaColorCalibration(mediaFamily, mediaPrintMode, frontMeasurementsStripe1, frontMeasurementsStripe2, frontMeasurementsStripe3, frontMeasurementsStripe4, backMeasurementsStripe1, backMeasurementsStripe2, backMeasurementsStripe3, backMeasurementsStripe4, frontDtwCyan, frontDtwMagenta, frontDtwYellow, frontDtwBlack, backDtwCyan, backDtwMagenta, backDtwYellow, backDtwBlack);
                        // no return value, send an ack
                        int bufferSize20 = 0;
                        replyStream = ch.Allocate(bufferSize20);
                    }
                    break;
                case FunctionID.FLOG_LOG_SYSTEM_STATE:
                    {
                        // Two enums, each with its own marshaller: the main state is read first,
                        // then the reason.
                        SystemStateMainState systemState = SystemStateMainStateMarshaller.Decode(data.Reader, ch);
                        SystemStateStateReason systemReason = SystemStateStateReasonMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogSystemState(systemState, systemReason);
                        // no return value, send an ack
                        int bufferSize21 = 0;
                        replyStream = ch.Allocate(bufferSize21);
                    }
                    break;
                case FunctionID.FLOG_LOG_SYSTEM_MODE:
                    {
                        // One enum and nothing after it.
                        SystemModeSystemModeType systemMode = SystemModeSystemModeTypeMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogSystemMode(systemMode);
                        // no return value, send an ack
                        int bufferSize22 = 0;
                        replyStream = ch.Allocate(bufferSize22);
                    }
                    break;
                case FunctionID.FLOG_LOG_COUNTER_INFO:
                    {
                        // The counter id is an enum and its value is an int. The enum must be read
                        // first.
                        CounterInfoBillingCounterId counterId = CounterInfoBillingCounterIdMarshaller.Decode(data.Reader, ch);
                        int counterIdValue = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogCounterInfo(counterId, counterIdValue);
                        // no return value, send an ack
                        int bufferSize23 = 0;
                        replyStream = ch.Allocate(bufferSize23);
                    }
                    break;
                // Job progress starts with the job id and submission time ints, then the job state
                // enum, before the media name and type strings. The remaining fields are the media
                // size and weight ints, the media colour string, finishing ints and the sheet
                // count.
                case FunctionID.FLOG_LOG_JOB_PROGRESS:
                    {
                        int jobId = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int submissionTime = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // The job state is an enum placed between the submission time int and the
                        // media block strings.
                        JobProgressJobState jobState = JobProgressJobStateMarshaller.Decode(data.Reader, ch);
                        string mediaName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mediaType = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int mediaWidth = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int mediaHeight = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int mediaWeight = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string mediaColor = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int punchCount = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int tabInclusive = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int insert = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int cycleLength = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // The sheet count is the one field this case adds after the shared
                        // ten-field media block.
                        int sheetCount = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogJobProgress(jobId, submissionTime, jobState, mediaName, mediaType, mediaWidth, mediaHeight, mediaWeight, mediaColor, punchCount, tabInclusive, insert, cycleLength, sheetCount);
                        // no return value, send an ack
                        int bufferSize24 = 0;
                        replyStream = ch.Allocate(bufferSize24);
                    }
                    break;
                case FunctionID.FLOG_LOG_SENTRY_REJECT:
                    {
                        // The reason enum comes first. The ten-field media block then follows
                        // unchanged, with nothing after it.
                        SentryRejectReason rejectReason = SentryRejectReasonMarshaller.Decode(data.Reader, ch);
                        string mediaName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mediaType = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int mediaWidth = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int mediaHeight = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int mediaWeight = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string mediaColor = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int punchCount = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int tabInclusive = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int insert = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int cycleLength = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogSentryReject(rejectReason, mediaName, mediaType, mediaWidth, mediaHeight, mediaWeight, mediaColor, punchCount, tabInclusive, insert, cycleLength);
                        // no return value, send an ack
                        int bufferSize25 = 0;
                        replyStream = ch.Allocate(bufferSize25);
                    }
                    break;
                // The media family name string, the import result enum, then the result details
                // string.
                case FunctionID.FLOG_LOG_MEDIA_PACK_IMPORT:
                    {
                        string mediaFamilyName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        // The import result is an enum, read between the two strings.
                        MediaPackImportMediaPackImportResult result = MediaPackImportMediaPackImportResultMarshaller.Decode(data.Reader, ch);
                        string resultDetails = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogMediaPackImport(mediaFamilyName, result, resultDetails);
                        // no return value, send an ack
                        int bufferSize26 = 0;
                        replyStream = ch.Allocate(bufferSize26);
                    }
                    break;
                // Three strings, three ints, a media colour string, four ints and three trailing
                // strings.
                case FunctionID.FLOG_LOG_MEDIA_PARAMETER_EDIT:
                    {
                        string originalMediaId = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mediaName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mediaType = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int mediaWidth = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int mediaHeight = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int mediaWeight = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        string mediaColor = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        int punchCount = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int tabInclusive = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int insert = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int cycleLength = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // After the shared media block come the parameter name and its old and new
                        // values, all as strings.
                        string parameter = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string oldValue = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string newValue = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogMediaParameterEdit(originalMediaId, mediaName, mediaType, mediaWidth, mediaHeight, mediaWeight, mediaColor, punchCount, tabInclusive, insert, cycleLength, parameter, oldValue, newValue);
                        // no return value, send an ack
                        int bufferSize27 = 0;
                        replyStream = ch.Allocate(bufferSize27);
                    }
                    break;
                // Two ints: the start and end times in seconds. The next case decodes the same
                // two fields but calls a different logging method.
                case FunctionID.FLOG_LOG_ENGINE_CALIBRATION:
                    {
                        int startDatetimeInSeconds = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        // Both times are 32-bit ints, not longs. The sender must encode them at
                        // int width.
                        int endDatetimeInSeconds = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogEngineCalibration(startDatetimeInSeconds, endDatetimeInSeconds);
                        // no return value, send an ack
                        int bufferSize28 = 0;
                        replyStream = ch.Allocate(bufferSize28);
                    }
                    break;
                // Same two ints as the engine calibration case. The function id alone tells the
                // two apart, and here the values go to LogMediaFamilyCalibration.
                case FunctionID.FLOG_LOG_MEDIA_FAMILY_CALIBRATION:
                    {
                        int startDatetimeInSeconds = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        int endDatetimeInSeconds = Ixvera.Proglibs.Ipc2.IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogMediaFamilyCalibration(startDatetimeInSeconds, endDatetimeInSeconds);
                        // no return value, send an ack
                        int bufferSize29 = 0;
                        replyStream = ch.Allocate(bufferSize29);
                    }
                    break;
                // Five strings: the media family, MPM and parameter names, then the old and new
                // values.
                case FunctionID.FLOG_LOG_MPM_PARAMETER_EDIT:
                    {
                        string mediaFamilyName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string mpmName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string parameter = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string oldValue = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string newValue = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogMpmParameterEdit(mediaFamilyName, mpmName, parameter, oldValue, newValue);
                        // no return value, send an ack
                        int bufferSize30 = 0;
                        replyStream = ch.Allocate(bufferSize30);
                    }
                    break;
                // Four strings: family name, parameter, old range and new range. The ranges stay
                // strings and are not parsed here.
                case FunctionID.FLOG_LOG_TUNABLE_RANGE_EDIT:
                    {
                        string mediaFamilyName = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string parameter = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string oldRange = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        string newRange = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        Instance.LogTunableRangeEdit(mediaFamilyName, parameter, oldRange, newRange);
                        // no return value, send an ack
                        int bufferSize31 = 0;
                        replyStream = ch.Allocate(bufferSize31);
                    }
                    break;
                // A single string, the RIP vendor id.
                case FunctionID.FLOG_LOG_RIP_VENDOR_ID:
                    {
                        string ripVendorId = Ixvera.Proglibs.Ipc2.StringMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);

                        // The vendor id is forwarded as decoded.
                        Instance.LogRipVendorId(ripVendorId);
                        // no return value, send an ack
                        int bufferSize32 = 0;
                        replyStream = ch.Allocate(bufferSize32);
                    }
                    break;
                // The callback is decoded through the broker set, which is why the stub keeps
                // mBrokers. The decoded object is handed to the instance, and this stub holds no
                // reference to it.
                case FunctionID.FLOG_REGISTER_CALLBACK:
                    {
                        IFlogCallback callback = FlogCallbackMarshaller.Decode(data.Reader, ch, mBrokers);
                        ch.Free(data);

                        Instance.RegisterCallback(callback);
                        // no return value, send an ack
                        int bufferSize33 = 0;
                        replyStream = ch.Allocate(bufferSize33);
                    }
                    break;
                case FunctionID.FLOG_UNREGISTER_CALLBACK:
                    {
                        // No arguments follow the function id, so the request is freed at once.
                        // The instance call that follows takes no parameters.
                        ch.Free(data);

                        Instance.UnregisterCallback();
                        // no return value, send an ack
                        int bufferSize34 = 0;
                        replyStream = ch.Allocate(bufferSize34);
                    }
                    break;
                default:
                    {
                        // Any function id with no case reaches this branch. The numeric id is
                        // reported through Dus.Fatal; no instance method is called, and
                        // replyStream is not assigned here.
                        Dus.Fatal("Unsupported method: " + funcId);
                    }
                    break;
            }
            // Null only if the default branch was taken and Dus.Fatal returned. Every handled case
            // has assigned a stream by now.
            return replyStream;
        }

        /// <summary>
        /// Adds one reference. A new stub already counts one from the field initializer, so the
        /// first extra holder brings the count to 2.
        /// </summary>
        public void IncreaseReferenceCount()
        {
            mReferenceCount++;
        }

        /// <summary>
        /// Subtracts the amount and returns the new count. The assert checks that the result is not
        /// negative; for example, a count of 2 and an amount of 3 gives -1 and fails it. A count of
        /// 1 and an amount of 1 returns 0.
        /// </summary>
        public int DecreaseReferenceCount(int amount)
        {
            mReferenceCount -= amount;
            Dus.Assert(mReferenceCount >= 0, "Negative reference count");
            return mReferenceCount;
        }

        /// <summary>
        /// Does not change mReferenceCount itself. It passes this stub, the amount and the IFlog
        /// type to the handler captured at construction.
        /// </summary>
        private void DecreaseReferenceCountLocked(int amount)
        {
            mConnection.DecreaseStubReferenceCount(this, amount, typeof(IFlog));
        }

        /// <summary>
        /// Assigned once in the constructor from the handler's lookup, and readonly afterwards.
        /// </summary>
        private readonly byte mModuleId;
        private readonly Ixvera.Proglibs.Ipc2.ConnectionHandler mConnection;
        private readonly IInterfaceBrokers mBrokers;

        /// <summary>
        /// Sent as the second field of the connect reply. Its encoded size is included in that
        /// reply's buffer size before allocation.
        /// </summary>
        const string SERVER_VERSION = "0.1.0";
        /// <summary>
        /// Starts at 1 and is changed only by IncreaseReferenceCount and DecreaseReferenceCount.
        /// </summary>
        int mReferenceCount = 1;
    }
}
