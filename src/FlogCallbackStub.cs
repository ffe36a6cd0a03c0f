/*
 * Turns raw incoming messages for one callback object back into method calls on it. Receive reads
 * a leading byte, then an integer function id, then decodes that function's arguments from the
 * same reader in a fixed order. It then frees the request, calls the matching method on Instance
 * and hands back a zero-size reply. The reference count starts at one and is raised or lowered
 * directly through the public methods. The remove-reference message instead routes its decrement
 * through the connection handler, passing the stub and its interface type.
 */
using System;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
using Ixvera.IFace.Printqualitysettings;

namespace Ixvera.IFace.Flogi
{
	/// <summary>
	/// Client-side stub for one registered IFlogCallback. Each incoming message is decoded field by
	/// field, the matching handler method is called with the values, and an empty reply buffer is
	/// returned.
	/// </summary>
	internal class FlogCallbackStub : IStub
	{
		/// <summary>
		/// Resolved once at construction by asking the connection handler for the id it maps to the
		/// fixed name passed there; read-only afterwards.
		/// </summary>
		readonly byte mModuleId;
		/// <summary>
		/// The handler this stub was created on, kept so the remove-reference message can hand its
		/// decrement back to it instead of changing the count here.
		/// </summary>
		readonly ConnectionHandler mConnection;
		readonly IInterfaceBrokers mBrokers;
		/// <summary>
		/// Starts at one, so a stub counts as referenced from the moment it exists. For example,
		/// starting at 1, two increases give 3 and a decrease by 3 gives 0.
		/// </summary>
		int mReferenceCount = 1;

		/// <summary>
		/// The module id is resolved through ch as the first step, so a null ch makes construction
		/// fail before any field is set; key, id, brokers and instance are stored unchanged.
		/// </summary>
		internal FlogCallbackStub(object key, int id, ConnectionHandler ch, IInterfaceBrokers brokers, IFlogCallback instance)
		{
			mModuleId = ch.GetModuleId("flogi");
			Key = key;
			Id = id;
			mConnection = ch;
			mBrokers = brokers;
			Instance = instance;
		}

		/// <summary>
		/// Target of every decoded call; set only by the constructor, so all messages reaching this
		/// stub go to the same object.
		/// </summary>
		internal IFlogCallback Instance
		{
			get;
		}

		/// <summary>
		/// Given at construction and returned as-is; nothing in this class reads it.
		/// </summary>
		public int Id
		{
			get;
		}

		/// <summary>
		/// Given at construction and returned as-is; nothing in this class reads it.
		/// </summary>
		public object Key
		{
			get;
		}

		/// <summary>
		/// Answers true for every method id, including ids that the switch in Receive has no case
		/// for.
		/// </summary>
		public bool LogCall(int methodId)
		{
			return true;
		}

		/// <summary>
		/// Reads the request strictly in sequence from data.Reader: one byte, then the function id,
		/// then that function's arguments. Each Decode call continues where the previous one
		/// stopped, so reordering, adding or dropping a single Decode line shifts every later
		/// field. The decoded values then no longer match what the sender wrote.
		/// </summary>
		public ByteStream Receive(ByteStream data, ConnectionHandler ch)
		{
			ByteStream result = null;

			// The leading byte is consumed only to move the reader past it; its value plays no
			// part in choosing the case.
			ByteMarshaller.Decode(data.Reader, ch);

			// Kept as a plain int alongside the enum so the default branch can report the number
			// exactly as received.
			int functionId = IntMarshaller.Decode(data.Reader, ch);
			// Casting an int to an enum in C# never fails, so an id with no matching member still
			// gets this far and ends in the default branch.
			FunctionID fid = (FunctionID)functionId;
			switch (fid)
			{
				// Unlike every other case, this one does not call Instance. It reads how many
				// references to drop and hands that amount on. Only then does it allocate the
				// reply and free the request.
				case FunctionID.FLOGCALLBACK__REMOVE_REF:
				{
					int amount = IntMarshaller.Decode(data.Reader, ch);

					// Goes through the connection handler rather than DecreaseReferenceCount,
					// passing this stub, the amount and the interface type.
					DecreaseReferenceCountLocked(amount);

					// The reply is allocated before the request is freed, the reverse of the order
					// every other case uses.
					result = ch.Allocate(0);
					ch.Free(data);
					break;
				}
				// Nine fields: job name, six integers, then media name and colour. Here the job
				// name comes before the job number, whereas the error case sends the number first.
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_SHEET_INFO:
				{
					String JobName = StringMarshaller.Decode(data.Reader, ch);
					int JobNumber = IntMarshaller.Decode(data.Reader, ch);
					int Copy = IntMarshaller.Decode(data.Reader, ch);
					int CopyOfTotal = IntMarshaller.Decode(data.Reader, ch);
					int Set = IntMarshaller.Decode(data.Reader, ch);
					int Page = IntMarshaller.Decode(data.Reader, ch);
					int PageTotal = IntMarshaller.Decode(data.Reader, ch);
					String MediaName = StringMarshaller.Decode(data.Reader, ch);
					String MediaColor = StringMarshaller.Decode(data.Reader, ch);

					// Every field is already in a local, so nothing reads from data after it is
					// released. Because freeing comes before the handler runs, a throwing handler
					// leaves the request freed and no reply allocated.
					ch.Free(data);

					Instance.CallbackLogSheetInfo(JobName, JobNumber, Copy, CopyOfTotal, Set, Page, PageTotal, MediaName, MediaColor);

					// A fixed zero passed to Allocate gives the reply no payload; nothing from the
					// handler call is placed in it.
					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_SERVICE_ACTION:
				{
					// Action type and state each go through their own enum marshaller, then three
					// strings follow in that order.
					ServiceActionActionType ActionType = ServiceActionActionTypeMarshaller.Decode(data.Reader, ch);
					ServiceActionActionState ActionState = ServiceActionActionStateMarshaller.Decode(data.Reader, ch);
					String Tag1 = StringMarshaller.Decode(data.Reader, ch);
					String Tag2 = StringMarshaller.Decode(data.Reader, ch);
					String Tag3 = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogServiceAction(ActionType, ActionState, Tag1, Tag2, Tag3);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_ERROR:
				{
					// Seventeen fields. Error code and severity are decoded as strings, while the
					// originating function id, origin line number and element id are integers. The
					// closing job block lists number before name, then copy, copy-of-total, set
					// and page.
					String ModuleName = StringMarshaller.Decode(data.Reader, ch);
					String FileName = StringMarshaller.Decode(data.Reader, ch);
					String FunctionName = StringMarshaller.Decode(data.Reader, ch);
					String ErrorCode = StringMarshaller.Decode(data.Reader, ch);
					String ErrorDescription = StringMarshaller.Decode(data.Reader, ch);
					String ErrorSeverity = StringMarshaller.Decode(data.Reader, ch);
					int ErrorOriginatedFromFID = IntMarshaller.Decode(data.Reader, ch);
					String ErrorOriginModule = StringMarshaller.Decode(data.Reader, ch);
					String ErrorOriginFile = StringMarshaller.Decode(data.Reader, ch);
					int ErrorOriginLinenumber = IntMarshaller.Decode(data.Reader, ch);
					int PoElemid = IntMarshaller.Decode(data.Reader, ch);
					int JobNumber = IntMarshaller.Decode(data.Reader, ch);
					String JobName = StringMarshaller.Decode(data.Reader, ch);
					int Copy = IntMarshaller.Decode(data.Reader, ch);
					int CopyOfTotal = IntMarshaller.Decode(data.Reader, ch);
					int Set = IntMarshaller.Decode(data.Reader, ch);
					int Page = IntMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogError(ModuleName, FileName, FunctionName, ErrorCode, ErrorDescription, ErrorSeverity, ErrorOriginatedFromFID, ErrorOriginModule, ErrorOriginFile, ErrorOriginLinenumber, PoElemid, JobNumber, JobName, Copy, CopyOfTotal, Set, Page);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_ALERT_LIGHT:
				{
					// A single enum value is the whole argument list for this message.
					AlertLightState State = AlertLightStateMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogAlertLight(State);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_SCALABLE_RIP_CHANGE_OF_CONFIGURATION:
				{
					// A single string is the whole argument list for this message.
					String ripName = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogScalableRipChangeOfConfiguration(ripName);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_RIP_PERFORMANCE:
				{
					// Fourteen fields. Timestamp is read with LongMarshaller rather than
					// IntMarshaller, so it must stay a long to match the sender's encoding. Every
					// timing value after the layout script is an integer.
					int Jobid = IntMarshaller.Decode(data.Reader, ch);
					int Highresjobid = IntMarshaller.Decode(data.Reader, ch);
					RipPerformanceRipType RipType = RipPerformanceRipTypeMarshaller.Decode(data.Reader, ch);
					long Timestamp = LongMarshaller.Decode(data.Reader, ch);
					int IntervalTime = IntMarshaller.Decode(data.Reader, ch);
					RipPerformanceEmulationType EmulationType = RipPerformanceEmulationTypeMarshaller.Decode(data.Reader, ch);
					int EstimatedPrintTime = IntMarshaller.Decode(data.Reader, ch);
					String LayoutScript = StringMarshaller.Decode(data.Reader, ch);
					int InterpretDmp = IntMarshaller.Decode(data.Reader, ch);
					int Interpret = IntMarshaller.Decode(data.Reader, ch);
					int InterpretSv = IntMarshaller.Decode(data.Reader, ch);
					int InterpretAppe = IntMarshaller.Decode(data.Reader, ch);
					int Render = IntMarshaller.Decode(data.Reader, ch);
					int SvRender = IntMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogRipPerformance(Jobid, Highresjobid, RipType, Timestamp, IntervalTime, EmulationType, EstimatedPrintTime, LayoutScript, InterpretDmp, Interpret, InterpretSv, InterpretAppe, Render, SvRender);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_VDP_DELIVERSETS_PER_RECORD:
				{
					// Seven integers passed through unchanged; the three delivery kinds arrive as
					// raw integers, not enum types.
					int DeliverObjectType = IntMarshaller.Decode(data.Reader, ch);
					int DeliverArchiveType = IntMarshaller.Decode(data.Reader, ch);
					int DeliverCompression = IntMarshaller.Decode(data.Reader, ch);
					int OutputSize = IntMarshaller.Decode(data.Reader, ch);
					int OutputPages = IntMarshaller.Decode(data.Reader, ch);
					int Time = IntMarshaller.Decode(data.Reader, ch);
					int RecordsPerRead = IntMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogVdpDeliversetsPerRecord(DeliverObjectType, DeliverArchiveType, DeliverCompression, OutputSize, OutputPages, Time, RecordsPerRead);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_JOB_SCHEDULER:
				{
					// Eleven integers in a fixed order: five for the post stage, four for the pre
					// stage, then total queue size and interval time.
					int pagesPostCreated = IntMarshaller.Decode(data.Reader, ch);
					int pagesPostCreatedPerSecond = IntMarshaller.Decode(data.Reader, ch);
					int pagesPostProcessed = IntMarshaller.Decode(data.Reader, ch);
					int pagesPostProcessedPerSecond = IntMarshaller.Decode(data.Reader, ch);
					int postQueueSize = IntMarshaller.Decode(data.Reader, ch);
					int pagesPreCreated = IntMarshaller.Decode(data.Reader, ch);
					int pagesPreProcessed = IntMarshaller.Decode(data.Reader, ch);
					int pagesPreProcessedPerSecond = IntMarshaller.Decode(data.Reader, ch);
					int preQueueSize = IntMarshaller.Decode(data.Reader, ch);
					int totalQueueSize = IntMarshaller.Decode(data.Reader, ch);
					int intervalTime = IntMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogJobScheduler(pagesPostCreated, pagesPostCreatedPerSecond, pagesPostProcessed, pagesPostProcessedPerSecond, postQueueSize, pagesPreCreated, pagesPreProcessed, pagesPreProcessedPerSecond, preQueueSize, totalQueueSize, intervalTime);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_TP_PERFORMANCE:
				{
					// Here the timestamp is an int, unlike the rip-performance case where it is a
					// long. Copying decode lines between the two cases would misread the stream.
					int jobid = IntMarshaller.Decode(data.Reader, ch);
					int timestamp = IntMarshaller.Decode(data.Reader, ch);
					TpPerformanceTpEmulationType tpEmulationType = TpPerformanceTpEmulationTypeMarshaller.Decode(data.Reader, ch);
					int estimatedTpPrinttime = IntMarshaller.Decode(data.Reader, ch);
					String layoutScript = StringMarshaller.Decode(data.Reader, ch);
					int timePreRipped = IntMarshaller.Decode(data.Reader, ch);
					int timePostRipped = IntMarshaller.Decode(data.Reader, ch);
					int timeNotifyScheduler = IntMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogTpPerformance(jobid, timestamp, tpEmulationType, estimatedTpPrinttime, layoutScript, timePreRipped, timePostRipped, timeNotifyScheduler);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_RUI_CONNECTION:
				{
					// Eight fields: two strings, five integers, then a status string.
					String interfaceId = StringMarshaller.Decode(data.Reader, ch);
					String interfaceName = StringMarshaller.Decode(data.Reader, ch);
					int processId = IntMarshaller.Decode(data.Reader, ch);
					int absoluteChannelId = IntMarshaller.Decode(data.Reader, ch);
					int channelId = IntMarshaller.Decode(data.Reader, ch);
					int numberOfClients = IntMarshaller.Decode(data.Reader, ch);
					int numberOfServers = IntMarshaller.Decode(data.Reader, ch);
					String serverStatus = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogRuiConnection(interfaceId, interfaceName, processId, absoluteChannelId, channelId, numberOfClients, numberOfServers, serverStatus);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_RUI_FORWARD_JOB:
				{
					// One string only; the submit case below opens with the same field but carries
					// six more after it.
					String rumFiledJobId = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogRuiForwardJob(rumFiledJobId);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_RUI_SUBMIT_JOB:
				{
					// The id string is followed by the set and page counts as integers, then four
					// strings.
					String rumFiledJobId = StringMarshaller.Decode(data.Reader, ch);
					int numberOfSets = IntMarshaller.Decode(data.Reader, ch);
					int numberOfPages = IntMarshaller.Decode(data.Reader, ch);
					String jdfSubmitOption = StringMarshaller.Decode(data.Reader, ch);
					String printQualityMode = StringMarshaller.Decode(data.Reader, ch);
					String printDotSize = StringMarshaller.Decode(data.Reader, ch);
					String jobType = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogRuiSubmitJob(rumFiledJobId, numberOfSets, numberOfPages, jdfSubmitOption, printQualityMode, printDotSize, jobType);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_RUI_DRAG_AND_DROP:
				{
					// Four fields alternating integer and string, starting with the object count.
					int numberOfObjects = IntMarshaller.Decode(data.Reader, ch);
					String jdfFilename = StringMarshaller.Decode(data.Reader, ch);
					int submit_occ = IntMarshaller.Decode(data.Reader, ch);
					String activeClip = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogRuiDragAndDrop(numberOfObjects, jdfFilename, submit_occ, activeClip);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_PPML_JOB_CREATOR:
				{
					// Two strings, owner first.
					String owner = StringMarshaller.Decode(data.Reader, ch);
					String appName = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogPpmlJobCreator(owner, appName);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_DP_COLOR_SETTINGS:
				{
					// Twenty-six fields. The three enabled flags and paperSimulationEnabled arrive
					// as integers and are passed on without conversion to booleans.
					// RenderingIntent and OverruleEmbeddedProfileIntent are each decoded twice,
					// first for the global settings and then for the image settings.
					int printConditionEnabled = IntMarshaller.Decode(data.Reader, ch);
					int renderingIntentEnabled = IntMarshaller.Decode(data.Reader, ch);
					int overruleEmbeddedProfileEnabled = IntMarshaller.Decode(data.Reader, ch);
					String paperType = StringMarshaller.Decode(data.Reader, ch);
					int paperSimulationEnabled = IntMarshaller.Decode(data.Reader, ch);
					String workingSpaceRGB = StringMarshaller.Decode(data.Reader, ch);
					String workingSpaceGray = StringMarshaller.Decode(data.Reader, ch);
					String workingSpaceCMYK = StringMarshaller.Decode(data.Reader, ch);
					String workingSpaceLAB = StringMarshaller.Decode(data.Reader, ch);
					DpColorSettingsPaperSimulation paperSimulation = DpColorSettingsPaperSimulationMarshaller.Decode(data.Reader, ch);
					String globalColorSpace = StringMarshaller.Decode(data.Reader, ch);
					RenderingIntent globalIntent = RenderingIntentMarshaller.Decode(data.Reader, ch);
					OverruleEmbeddedProfileIntent globalOverrideEmbeddedProfile = OverruleEmbeddedProfileIntentMarshaller.Decode(data.Reader, ch);
					String globalSourceCMYK = StringMarshaller.Decode(data.Reader, ch);
					RenderingIntent imageIntent = RenderingIntentMarshaller.Decode(data.Reader, ch);
					OverruleEmbeddedProfileIntent imageOverrideEmbeddedProfile = OverruleEmbeddedProfileIntentMarshaller.Decode(data.Reader, ch);
					String imageSourceCMYK = StringMarshaller.Decode(data.Reader, ch);
					String imageSourceRGB = StringMarshaller.Decode(data.Reader, ch);
					String imageSourceGray = StringMarshaller.Decode(data.Reader, ch);
					String imageSourceLab = StringMarshaller.Decode(data.Reader, ch);
					String mixedExecution = StringMarshaller.Decode(data.Reader, ch);
					String paperWhiteSimulation = StringMarshaller.Decode(data.Reader, ch);
					ForceBlackOverprint forceBlackOverprint = ForceBlackOverprintMarshaller.Decode(data.Reader, ch);
					String cyanInkType = StringMarshaller.Decode(data.Reader, ch);
					ImageMoireReduction imageMoireReduction = ImageMoireReductionMarshaller.Decode(data.Reader, ch);
					BlackpointCompensation imageBlackpointCompensation = BlackpointCompensationMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogDpColorSettings(printConditionEnabled, renderingIntentEnabled, overruleEmbeddedProfileEnabled, paperType, paperSimulationEnabled, workingSpaceRGB, workingSpaceGray, workingSpaceCMYK, workingSpaceLAB, paperSimulation, globalColorSpace, globalIntent, globalOverrideEmbeddedProfile, globalSourceCMYK, imageIntent, imageOverrideEmbeddedProfile, imageSourceCMYK, imageSourceRGB, imageSourceGray, imageSourceLab, mixedExecution, paperWhiteSimulation, forceBlackOverprint, cyanInkType, imageMoireReduction, imageBlackpointCompensation);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_TP_COLOR_SETTINGS:
				{
					// Twenty-two fields whose layout differs from the previous case despite shared
					// names. Here dataType follows paperType, and a global colour profile string
					// is added. There is no overprint or moire field, and imageSourceRGB comes
					// last, after black-point compensation.
					int printConditionEnabled = IntMarshaller.Decode(data.Reader, ch);
					int renderingIntentEnabled = IntMarshaller.Decode(data.Reader, ch);
					int overruleEmbeddedProfileEnabled = IntMarshaller.Decode(data.Reader, ch);
					String paperType = StringMarshaller.Decode(data.Reader, ch);
					String dataType = StringMarshaller.Decode(data.Reader, ch);
					int paperSimulationEnabled = IntMarshaller.Decode(data.Reader, ch);
					String workingSpaceRGB = StringMarshaller.Decode(data.Reader, ch);
					String workingSpaceGray = StringMarshaller.Decode(data.Reader, ch);
					String workingSpaceCMYK = StringMarshaller.Decode(data.Reader, ch);
					String workingSpaceLAB = StringMarshaller.Decode(data.Reader, ch);
					TpColorSettingsPaperSimulation paperSimulation = TpColorSettingsPaperSimulationMarshaller.Decode(data.Reader, ch);
					String globalColorSpace = StringMarshaller.Decode(data.Reader, ch);
					String globalColorProfile = StringMarshaller.Decode(data.Reader, ch);
					RenderingIntent globalIntent = RenderingIntentMarshaller.Decode(data.Reader, ch);
					String globalSourceRGB = StringMarshaller.Decode(data.Reader, ch);
					String globalSourceGray = StringMarshaller.Decode(data.Reader, ch);
					String globalSourceLab = StringMarshaller.Decode(data.Reader, ch);
					String mixedExecution = StringMarshaller.Decode(data.Reader, ch);
					String paperWhiteSimulation = StringMarshaller.Decode(data.Reader, ch);
					String cyanInkType = StringMarshaller.Decode(data.Reader, ch);
					BlackpointCompensation imageBlackpointCompensation = BlackpointCompensationMarshaller.Decode(data.Reader, ch);
					String imageSourceRGB = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogTpColorSettings(printConditionEnabled, renderingIntentEnabled, overruleEmbeddedProfileEnabled, paperType, dataType, paperSimulationEnabled, workingSpaceRGB, workingSpaceGray, workingSpaceCMYK, workingSpaceLAB, paperSimulation, globalColorSpace, globalColorProfile, globalIntent, globalSourceRGB, globalSourceGray, globalSourceLab, mixedExecution, paperWhiteSimulation, cyanInkType, imageBlackpointCompensation, imageSourceRGB);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_JMF_ENABLED:
				{
					// The flag stays an int end to end; no conversion to bool happens here.
					int isEnabled = IntMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogJmfEnabled(isEnabled);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_JMF_SUBMIT_JOB:
				{
					// Three strings: job id, platform, then error code, the last kept as text.
					String rumFiledJobId = StringMarshaller.Decode(data.Reader, ch);
					String platform = StringMarshaller.Decode(data.Reader, ch);
					String errorCode = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogJmfSubmitJob(rumFiledJobId, platform, errorCode);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_JMF_KNOWN_DEVICES:
				{
					// Four strings: three keys, then the device name.
					String deviceKey1 = StringMarshaller.Decode(data.Reader, ch);
					String deviceKey2 = StringMarshaller.Decode(data.Reader, ch);
					String deviceKey3 = StringMarshaller.Decode(data.Reader, ch);
					String deviceName = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogJmfKnownDevices(deviceKey1, deviceKey2, deviceKey3, deviceName);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_MEDIA_COLOR_CALIBRATION:
				{
					// Eighteen fields, all decoded as strings, including every id and order value.
					String media = StringMarshaller.Decode(data.Reader, ch);
					String color = StringMarshaller.Decode(data.Reader, ch);
					String media_toner_color_ovs_id = StringMarshaller.Decode(data.Reader, ch);
					String media_toner_color_charge_id = StringMarshaller.Decode(data.Reader, ch);
					String media_medium_newgen_ovs_id = StringMarshaller.Decode(data.Reader, ch);
					String media_medium_toner_color_clanded_id = StringMarshaller.Decode(data.Reader, ch);
					String media_medium_toner_color_ovs_order = StringMarshaller.Decode(data.Reader, ch);
					String media_medium_toner_color_correction_id = StringMarshaller.Decode(data.Reader, ch);
					String extended_color_space = StringMarshaller.Decode(data.Reader, ch);
					String extended_color_space_order = StringMarshaller.Decode(data.Reader, ch);
					String ui_reordering = StringMarshaller.Decode(data.Reader, ch);
					String chargecurve_id = StringMarshaller.Decode(data.Reader, ch);
					String colorant_limitation_id = StringMarshaller.Decode(data.Reader, ch);
					String device_default_calibration_id = StringMarshaller.Decode(data.Reader, ch);
					String tonercolor_order_name = StringMarshaller.Decode(data.Reader, ch);
					String cluster_setting = StringMarshaller.Decode(data.Reader, ch);
					String calibration_setting1 = StringMarshaller.Decode(data.Reader, ch);
					String calibration_setting2 = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogMediaColorCalibration(media, color, media_toner_color_ovs_id, media_toner_color_charge_id, media_medium_newgen_ovs_id, media_medium_toner_color_clanded_id, media_medium_toner_color_ovs_order, media_medium_toner_color_correction_id, extended_color_space, extended_color_space_order, ui_reordering, chargecurve_id, colorant_limitation_id, device_default_calibration_id, tonercolor_order_name, cluster_setting, calibration_setting1, calibration_setting2);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_SYSTEM_STATE:
				{
					// Two enums, main state before reason.
					SystemStateMainState MainState = SystemStateMainStateMarshaller.Decode(data.Reader, ch);
					SystemStateStateReason StateReason = SystemStateStateReasonMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogSystemState(MainState, StateReason);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_SYSTEM_MODE:
				{
					// A single enum carrying the new mode.
					SystemModeSystemModeType NewSystemModeType = SystemModeSystemModeTypeMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogSystemMode(NewSystemModeType);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_COUNTER_INFO:
				{
					// An enum naming the counter, followed by its integer value.
					CounterInfoBillingCounterId counterId = CounterInfoBillingCounterIdMarshaller.Decode(data.Reader, ch);
					int value = IntMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogCounterInfo(counterId, value);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_JOB_PROGRESS:
				{
					// Fourteen fields. Job state is an enum, while the state reason and
					// description are strings. Copy, total copy and set come before the media
					// name, which is followed by five page counters.
					int jobNumber = IntMarshaller.Decode(data.Reader, ch);
					int deviceId = IntMarshaller.Decode(data.Reader, ch);
					JobProgressJobState jobState = JobProgressJobStateMarshaller.Decode(data.Reader, ch);
					String jobstStateReason = StringMarshaller.Decode(data.Reader, ch);
					String jobDescriptionString = StringMarshaller.Decode(data.Reader, ch);
					int copy = IntMarshaller.Decode(data.Reader, ch);
					int totalCopy = IntMarshaller.Decode(data.Reader, ch);
					int set = IntMarshaller.Decode(data.Reader, ch);
					String mediaName = StringMarshaller.Decode(data.Reader, ch);
					int page = IntMarshaller.Decode(data.Reader, ch);
					int pageTotal = IntMarshaller.Decode(data.Reader, ch);
					int postPreProcessedPages = IntMarshaller.Decode(data.Reader, ch);
					int deviceFlowPage = IntMarshaller.Decode(data.Reader, ch);
					int rippedPages = IntMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogJobProgress(jobNumber, deviceId, jobState, jobstStateReason, jobDescriptionString, copy, totalCopy, set, mediaName, page, pageTotal, postPreProcessedPages, deviceFlowPage, rippedPages);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_SENTRY_REJECT:
				{
					// Eleven fields opening with the reason enum. After two strings come three
					// integers, then the entry name string, then four integer size values.
					SentryRejectReason rejectReason = SentryRejectReasonMarshaller.Decode(data.Reader, ch);
					String mediaType = StringMarshaller.Decode(data.Reader, ch);
					String message = StringMarshaller.Decode(data.Reader, ch);
					int jobid = IntMarshaller.Decode(data.Reader, ch);
					int cav = IntMarshaller.Decode(data.Reader, ch);
					int ovssid = IntMarshaller.Decode(data.Reader, ch);
					String sentryMediaEntryName = StringMarshaller.Decode(data.Reader, ch);
					int weight = IntMarshaller.Decode(data.Reader, ch);
					int width = IntMarshaller.Decode(data.Reader, ch);
					int height = IntMarshaller.Decode(data.Reader, ch);
					int finishedWidth = IntMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogSentryReject(rejectReason, mediaType, message, jobid, cav, ovssid, sentryMediaEntryName, weight, width, height, finishedWidth);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_MEDIA_PACK_IMPORT:
				{
					// A path string, a result enum, then an error message string.
					String sourcePath = StringMarshaller.Decode(data.Reader, ch);
					MediaPackImportMediaPackImportResult importResult = MediaPackImportMediaPackImportResultMarshaller.Decode(data.Reader, ch);
					String errorMessage = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogMediaPackImport(sourcePath, importResult, errorMessage);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_MEDIA_PARAMETER_EDIT:
				{
					// Fourteen fields: three key strings, three integers, a string, four integers,
					// then three strings.
					String _media_key1 = StringMarshaller.Decode(data.Reader, ch);
					String _media_key2 = StringMarshaller.Decode(data.Reader, ch);
					String _media_key3 = StringMarshaller.Decode(data.Reader, ch);
					int _sentry_toner_speed = IntMarshaller.Decode(data.Reader, ch);
					int _sentry_aam_id = IntMarshaller.Decode(data.Reader, ch);
					int _sentry_preheattime = IntMarshaller.Decode(data.Reader, ch);
					String _sentry_perpendicularsmoothening = StringMarshaller.Decode(data.Reader, ch);
					int _sentry_color_fb_ovs_id = IntMarshaller.Decode(data.Reader, ch);
					int _sentry_color_en_ovs_id = IntMarshaller.Decode(data.Reader, ch);
					int _sentry_color_bf_ovs_id = IntMarshaller.Decode(data.Reader, ch);
					int _sentry_mono_fb_ovs_id = IntMarshaller.Decode(data.Reader, ch);
					String _sentry_adaptive_separation = StringMarshaller.Decode(data.Reader, ch);
					String _sentry_fuser_control_operation_mode = StringMarshaller.Decode(data.Reader, ch);
					String _sentry_finishing_x1 = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogMediaParameterEdit(_media_key1, _media_key2, _media_key3, _sentry_toner_speed, _sentry_aam_id, _sentry_preheattime, _sentry_perpendicularsmoothening, _sentry_color_fb_ovs_id, _sentry_color_en_ovs_id, _sentry_color_bf_ovs_id, _sentry_mono_fb_ovs_id, _sentry_adaptive_separation, _sentry_fuser_control_operation_mode, _sentry_finishing_x1);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_ENGINE_CALIBRATION:
				{
					// Two integers, passed through in order.
					int BW_linearization_tag1 = IntMarshaller.Decode(data.Reader, ch);
					int BW_linearization_tag2 = IntMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogEngineCalibration(BW_linearization_tag1, BW_linearization_tag2);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_MEDIA_FAMILY_CALIBRATION:
				{
					// Two integers: family id first, then status.
					int familyid = IntMarshaller.Decode(data.Reader, ch);
					int status = IntMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogMediaFamilyCalibration(familyid, status);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_MPM_PARAMETER_EDIT:
				{
					// Five strings, starting with the path.
					String mpm_path = StringMarshaller.Decode(data.Reader, ch);
					String mpm_generic_email_address = StringMarshaller.Decode(data.Reader, ch);
					String mpm_generic_email_subject = StringMarshaller.Decode(data.Reader, ch);
					String mpm_generic_email_from = StringMarshaller.Decode(data.Reader, ch);
					String mpm_generic_email_body = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogMpmParameterEdit(mpm_path, mpm_generic_email_address, mpm_generic_email_subject, mpm_generic_email_from, mpm_generic_email_body);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_TUNABLE_RANGE_EDIT:
				{
					// Four strings, passed through in order.
					String _prsp_options_file = StringMarshaller.Decode(data.Reader, ch);
					String _print_quality_module = StringMarshaller.Decode(data.Reader, ch);
					String _finishergroup1_id = StringMarshaller.Decode(data.Reader, ch);
					String _finishergroup1_path = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogTunableRangeEdit(_prsp_options_file, _print_quality_module, _finishergroup1_id, _finishergroup1_path);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				case FunctionID.FLOGCALLBACK_CALLBACK_LOG_RIP_VENDOR_ID:
				{
					// A single string is the whole argument list for this message.
					String ripVendorId = StringMarshaller.Decode(data.Reader, ch);

					ch.Free(data);

					Instance.CallbackLogRipVendorId(ripVendorId);

					int _dusresult = 0;
					result = ch.Allocate(_dusresult);
					break;
				}
				// Reached for any function id without a case, including values the enum does not
				// name. The message includes the raw integer. Since result is not assigned here,
				// null reaches the return if Dus.Fatal comes back.
				default:
				{
					Dus.Fatal("Unsupported method: " + functionId);
					break;
				}
			}

			// Null only after the default branch; every handled case assigns the reply from
			// ch.Allocate.
			return result;
		}

		/// <summary>
		/// Adds exactly one with no bound check, building on the count of one set at construction.
		/// </summary>
		public void IncreaseReferenceCount()
		{
			mReferenceCount++;
		}

		/// <summary>
		/// Subtracts the whole amount at once and returns the new value. Dus.Assert checks the
		/// stored result, so a count of 2 decreased by 3 is already -1 when the assertion runs. A
		/// zero amount leaves the count unchanged and just returns it.
		/// </summary>
		public int DecreaseReferenceCount(int amount)
		{
			mReferenceCount -= amount;
			Dus.Assert(mReferenceCount >= 0, "Negative reference count");
			return mReferenceCount;
		}

		/// <summary>
		/// Used only by the remove-reference case. It returns nothing, so the count that results
		/// from the connection handler's work is not seen here.
		/// </summary>
		void DecreaseReferenceCountLocked(int amount)
		{
			mConnection.DecreaseStubReferenceCount(this, amount, typeof(IFlogCallback));
		}
	}
}
