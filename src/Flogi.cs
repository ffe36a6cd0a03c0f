/*
 * Declares the enums and binary marshallers for a logging interface, plus the interfaces
 * themselves. Each enum marshaller writes its value as one 32-bit integer through BinaryWriter and
 * reads it back with ReadInt32, so both ends must agree on every numeric value and not on member
 * names. The two list marshallers write a 32-bit element count before the elements and check that
 * count when reading. IFlog takes the log calls, and IFlogCallback repeats every Log method as a
 * Callback method with the same parameter list; the object passed to IFlog.RegisterCallback has
 * that type.
 */
using System.Collections.Generic;
using System.IO;

using Ixvera.Proglibs.Ipc2;

using Ixvera.IFace.Printqualitysettings;

namespace Ixvera.IFace.Flogi
{
/// <summary>
/// Values cross the wire as their integers through AlertLightStateMarshaller, so the explicit
/// numbers are the contract. None is 0, which also makes it the value of an unset field.
/// </summary>
public enum AlertLightState
{
	None = 0,
	Ok = 1,
	StoppingSoon = 2,
	Stopped = 3,
}

/// <summary>
/// Encode casts the enum to its underlying int, and BinaryWriter.Write(int) emits four
/// little-endian bytes, so the sizeof(int) returned by SizeOf equals what Encode writes. Decode
/// reads those same four bytes with ReadInt32.
/// </summary>
public static class ServiceActionActionTypeMarshaller
{
	public static int SizeOf(ServiceActionActionType value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, ServiceActionActionType value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	/// <summary>
	/// A number with no named member in ServiceActionActionType still decodes without error,
	/// because a C# enum cast does not check the value; a switch on the result only catches it in a
	/// default branch.
	/// </summary>
	public static ServiceActionActionType Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (ServiceActionActionType) data.ReadInt32();
	}
}

/// <summary>
/// Same four-byte integer layout as the other enum marshallers. Changing the underlying numbers of
/// ServiceActionActionState changes what both ends read.
/// </summary>
public static class ServiceActionActionStateMarshaller
{
	public static int SizeOf(ServiceActionActionState value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, ServiceActionActionState value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static ServiceActionActionState Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (ServiceActionActionState) data.ReadInt32();
	}
}

/// <summary>
/// AlertLightState round-trips as its number. For example, StoppingSoon is written as the int 2 and
/// a read 2 becomes StoppingSoon again.
/// </summary>
public static class AlertLightStateMarshaller
{
	public static int SizeOf(AlertLightState value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, AlertLightState value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static AlertLightState Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (AlertLightState) data.ReadInt32();
	}
}

/// <summary>
/// RipPerformanceEmulationType is marshalled as a bare int, so an unnamed number read from the
/// stream is kept as is.
/// </summary>
public static class RipPerformanceEmulationTypeMarshaller
{
	public static int SizeOf(RipPerformanceEmulationType value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, RipPerformanceEmulationType value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static RipPerformanceEmulationType Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (RipPerformanceEmulationType) data.ReadInt32();
	}
}

/// <summary>
/// The numbers 0 to 12 are what RipPerformanceRipTypeMarshaller writes. Inserting a member without
/// an explicit value, or renumbering one, changes how existing senders' values are read.
/// </summary>
public enum RipPerformanceRipType
{
	NotApplicable = 0,
	PDF = 1,
	PS = 2,
	PageMaker = 3,
	AFP_IOCA = 4,
	Imageable = 5,
	InterPress = 6,
	LCDS = 7,
	ScanSpool = 8,
	VIPP = 9,
	Raster = 10,
	SetPrint_IPDS = 11,
	ASCII_VDP = 12,
}

/// <summary>
/// Encodes RipPerformanceRipType as four bytes. For example, VIPP goes out as 9.
/// </summary>
public static class RipPerformanceRipTypeMarshaller
{
	public static int SizeOf(RipPerformanceRipType value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, RipPerformanceRipType value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static RipPerformanceRipType Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (RipPerformanceRipType) data.ReadInt32();
	}
}

/// <summary>
/// NotApplicable is 0, so a default or zero-filled value reads as not applicable rather than as one
/// of the real emulation types.
/// </summary>
public enum TpPerformanceTpEmulationType
{
	NotApplicable = 0,
	Simulation = 1,
	Normal = 2,
	LargeFile = 3,
}

/// <summary>
/// Round-trips TpPerformanceTpEmulationType as a plain int, like the other enum marshallers.
/// </summary>
public static class TpPerformanceTpEmulationTypeMarshaller
{
	public static int SizeOf(TpPerformanceTpEmulationType value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, TpPerformanceTpEmulationType value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static TpPerformanceTpEmulationType Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (TpPerformanceTpEmulationType) data.ReadInt32();
	}
}

/// <summary>
/// The setting has three states rather than being a bool: NotApplicable (0) differs from False (2).
/// A zero read from the stream therefore means not applicable, not false, and True and False must
/// not be mapped to 1 and 0.
/// </summary>
public enum DpColorSettingsPaperSimulation
{
	NotApplicable = 0,
	True = 1,
	False = 2,
}

/// <summary>
/// Writes the three-state value as its int, so False goes out as 2, not 0.
/// </summary>
public static class DpColorSettingsPaperSimulationMarshaller
{
	public static int SizeOf(DpColorSettingsPaperSimulation value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, DpColorSettingsPaperSimulation value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static DpColorSettingsPaperSimulation Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (DpColorSettingsPaperSimulation) data.ReadInt32();
	}
}

/// <summary>
/// Same three-state layout as DpColorSettingsPaperSimulation, with NotApplicable 0, True 1 and
/// False 2. The two enums are separate types and do not convert implicitly.
/// </summary>
public enum TpColorSettingsPaperSimulation
{
	NotApplicable = 0,
	True = 1,
	False = 2,
}

/// <summary>
/// Four-byte int encoding of TpColorSettingsPaperSimulation.
/// </summary>
public static class TpColorSettingsPaperSimulationMarshaller
{
	public static int SizeOf(TpColorSettingsPaperSimulation value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, TpColorSettingsPaperSimulation value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static TpColorSettingsPaperSimulation Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (TpColorSettingsPaperSimulation) data.ReadInt32();
	}
}

/// <summary>
/// SystemStateMainState travels as a bare 32-bit integer. It is paired with a
/// SystemStateStateReason in LogSystemState.
/// </summary>
public static class SystemStateMainStateMarshaller
{
	public static int SizeOf(SystemStateMainState value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, SystemStateMainState value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static SystemStateMainState Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (SystemStateMainState) data.ReadInt32();
	}
}

/// <summary>
/// Reasons are numbered explicitly from 0 to 46, and these numbers are what
/// SystemStateStateReasonMarshaller sends.
/// </summary>
public enum SystemStateStateReason
{
	Undefined = 0,
	NotPresent = 1,
	FlogStart = 2,
	FlogStop = 3,
	PrintControllerAbort = 4,
	ReserveFlogStart = 5,
	Warmup = 6,
	Paper = 7,
	Media = 8,
	Drum = 9,
	PT = 10,
	Temperature = 11,
	PrintAxis = 12,
	HardwarePrinter = 13,
	HardwareAccessories = 14,
	HardwareFinisher = 15,
	ReservePrinterError = 16,
	PDL_AFP_IOCA = 17,
	PDL_PS = 18,
	PDL_PDF = 19,
	PDL_PageMaker = 20,
	PDL_Invalid = 21,
	PDL_ResourceServer = 22,
	/// <summary>
	/// NOT_USED0 to NOT_USED3 keep 23 to 26 occupied, so Unknown stays 27 and every later reason
	/// keeps its number. Removing them would shift nothing, since values are explicit, but reusing
	/// those numbers would change their meaning for existing data.
	/// </summary>
	NOT_USED0 = 23,
	NOT_USED1 = 24,
	NOT_USED2 = 25,
	NOT_USED3 = 26,
	Unknown = 27,
	Setup = 28,
	Tray1EmptyLeadAndTrail_Heavy = 29,
	Tray2EmptyLeadAndTrail_Heavy = 30,
	Tray1EmptyLeadAndTrail = 31,
	Tray2EmptyLeadAndTrail = 32,
	Tray1Empty = 33,
	Tray2Empty = 34,
	Tray1Low = 35,
	Tray2Low = 36,
	Perforator1Empty = 37,
	Perforator2Empty = 38,
	Perforator3Empty = 39,
	Perforator4Empty = 40,
	Cutter1Empty = 41,
	Cutter2Empty = 42,
	Cutter3Empty = 43,
	Cutter4Empty = 44,
	LaminatorEmpty = 45,
	LaminatorLow = 46,
}

/// <summary>
/// Writes the reason as its int. For example, Tray1Empty goes out as 33.
/// </summary>
public static class SystemStateStateReasonMarshaller
{
	public static int SizeOf(SystemStateStateReason value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, SystemStateStateReason value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static SystemStateStateReason Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (SystemStateStateReason) data.ReadInt32();
	}
}

/// <summary>
/// SystemModeSystemModeType is marshalled as four bytes, like the other enums.
/// </summary>
public static class SystemModeSystemModeTypeMarshaller
{
	public static int SizeOf(SystemModeSystemModeType value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, SystemModeSystemModeType value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static SystemModeSystemModeType Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (SystemModeSystemModeType) data.ReadInt32();
	}
}

/// <summary>
/// The ids start at 0, so the default value of this enum is A4LikeBlackSimplex, a real counter. A
/// zero on the wire names that counter rather than meaning none.
/// </summary>
public enum CounterInfoBillingCounterId
{
	A4LikeBlackSimplex = 0,
	A4LikeBlackDuplex = 1,
	A3LikeBlackSimplex = 2,
	A3LikeBlackDuplex = 3,
	A4LikeBlack = 4,
	A3LikeBlack = 5,
	A4LikeColor = 6,
	A3LikeColor = 7,
	Total = 8,
	TonerAmountBlack = 9,
	TonerAmountCyan = 10,
	TonerAmountMagenta = 11,
	TonerAmountYellow = 12,
	TotalTonerAmount = 13,
	A4LikeBwScan = 14,
	A3LikeBwScan = 15,
	A4LikeColorScan = 16,
	A3LikeColorScan = 17,
	SmallPagesBlackPrint = 18,
	SmallPagesColorPrint = 19,
	SmallPagesMicrPrint = 20,
	LargePagesBlackPrint = 21,
	LargePagesColorPrint = 22,
	LargePagesMicrPrint = 23,
	ExtraLargePagesBlackPrint = 24,
	ExtraLargePagesColorPrint = 25,
	ExtraLargePagesMicrPrint = 26,
	TotalSurfaceSizeBlackPrints = 27,
	TotalSurfaceSizeColorPrints = 28,
	TotalPageLengthBlackPrints = 29,
	TotalPageLengthColorPrints = 30,
	TotalBlackInkOnly = 31,
	TotalColorInkCyan = 32,
	TotalColorInkMagenta = 33,
	TotalColorInkYellow = 34,
	TotalColorInkBlack = 35,
	TotalColorgripLiquid = 36,
	TotalInkMicr = 37,
	WfTotalMediaArea = 38,
	WfTotalMediaLength = 39,
	WfTotalPrintedArea = 40,
	WfTotalInkConsumption = 41,
	WfInkConsumptionCyan = 42,
	WfInkConsumptionMagenta = 43,
	WfInkConsumptionYellow = 44,
	WfInkConsumptionBlack = 45,
}

/// <summary>
/// Used by LogCounterInfo alongside an int counter value. Only the id goes through this marshaller.
/// </summary>
public static class CounterInfoBillingCounterIdMarshaller
{
	public static int SizeOf(CounterInfoBillingCounterId value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, CounterInfoBillingCounterId value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static CounterInfoBillingCounterId Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (CounterInfoBillingCounterId) data.ReadInt32();
	}
}

/// <summary>
/// NotApplicable (0) and Undefined (7) are separate members, so code checking for an unknown state
/// has to test both.
/// </summary>
public enum JobProgressJobState
{
	NotApplicable = 0,
	Analyzed = 1,
	Completed = 2,
	Aborted = 3,
	Spooled = 4,
	Rip = 5,
	Print = 6,
	Undefined = 7,
}

/// <summary>
/// Round-trips JobProgressJobState as its int. For example, Print is 6.
/// </summary>
public static class JobProgressJobStateMarshaller
{
	public static int SizeOf(JobProgressJobState value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, JobProgressJobState value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static JobProgressJobState Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (JobProgressJobState) data.ReadInt32();
	}
}

/// <summary>
/// Zero is NotApplicable, so an unset reject reason reads as not applicable rather than as a
/// concrete defect.
/// </summary>
public enum SentryRejectReason
{
	NotApplicable = 0,
	TopOffset = 1,
	BottomOffset = 2,
	Skew = 3,
	Ghosting = 4,
	Banding = 5,
	LeftOffset = 6,
	RightOffset = 7,
	BalancedLeftOffset = 8,
	BalancedRightOffset = 9,
	Jam = 10,
	OriginalJam = 11,
	Other = 12,
	Colorstrip = 13,
	Reject = 14,
	Debug = 15,
}

/// <summary>
/// Four-byte integer encoding of SentryRejectReason.
/// </summary>
public static class SentryRejectReasonMarshaller
{
	public static int SizeOf(SentryRejectReason value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, SentryRejectReason value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static SentryRejectReason Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (SentryRejectReason) data.ReadInt32();
	}
}

/// <summary>
/// MediaPackImportMediaPackImportResult is marshalled as a bare int; unnamed numbers pass through
/// Decode unchanged.
/// </summary>
public static class MediaPackImportMediaPackImportResultMarshaller
{
	public static int SizeOf(MediaPackImportMediaPackImportResult value)
	{
		return sizeof(int);
	}

	public static void Encode(BinaryWriter toSend, MediaPackImportMediaPackImportResult value, ConnectionHandler ch)
	{
		toSend.Write((int) value);
	}

	public static MediaPackImportMediaPackImportResult Decode( BinaryReader data, ConnectionHandler ch)
	{
		return (MediaPackImportMediaPackImportResult) data.ReadInt32();
	}
}

/// <summary>
/// The wire layout is a 32-bit element count followed by each element as encoded by IntMarshaller.
/// Decode checks the count against the remaining bytes before reading when the stream allows it.
/// </summary>
public static class IntegerListMarshaller
{
	/// <summary>
	/// The size is four bytes for the count plus IntMarshaller.SizeOf for each element, so an empty
	/// list costs 4. A null list throws when the foreach starts.
	/// </summary>
	public static int SizeOf(List<int> value)
	{
		int totalSize = sizeof(int);
		foreach(int element in value)
		{
			totalSize += IntMarshaller.SizeOf(element);
		}
		return totalSize;
	}
	
	public static void Encode(BinaryWriter toSend, List<int> integerList, ConnectionHandler ch, IInterfaceBrokers brokers)
	{
		// Copying first means the count written and the elements written come from one snapshot of
		// the list. A null argument makes the List constructor throw ArgumentNullException before
		// anything is written.
		List<int> tmpIntegerList = new List<int>(integerList);
		
		int size = tmpIntegerList.Count;
		// BinaryWriter.Write(int) emits the count as four bytes. Decode reads it back with
		// ReadInt32.
		toSend.Write(size);
		
		foreach(int entry in tmpIntegerList)
		{
			IntMarshaller.Encode(toSend, entry, ch);
		}
	}
	
	public static List<int> Decode( BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
	{
		int size = data.ReadInt32();
		// A negative count can only come from corrupt or mismatched data, and would otherwise
		// reach the List capacity constructor.
		if (size < 0)
		{
			throw new InvalidDataException("Negative integer list length: " + size);
		}
		int capacity = 0;
		// Length and Position are only usable on seekable streams. On a network stream this check
		// is skipped, and a short stream instead fails inside the element reads.
		if (data.BaseStream.CanSeek)
		{
			// Integer division counts whole four-byte slots left. For example, Length 20 and
			// Position 4 give 16 / 4 = 4, so a count of 5 throws, while 4 passes.
			long remaining = (data.BaseStream.Length - data.BaseStream.Position) / sizeof(int);
			if (size > remaining)
			{
				throw new EndOfStreamException("Integer list length exceeds available data: " + size);
			}
			// Capacity is preset only after the count has been checked against real data. On
			// non-seekable streams it stays 0, so a huge claimed count cannot force a large
			// allocation up front.
			capacity = size;
		}
		List<int> integerList = new List<int>(capacity);
		// Each element is read in order with IntMarshaller, matching the order Encode wrote them.
		for(int i = 0 ; i < size; ++i)
		{
			integerList.Add(IntMarshaller.Decode(data, ch));
		}
		return integerList;
	}
}

/// <summary>
/// Same layout as IntegerListMarshaller: a 32-bit count, then each element as encoded by
/// DoubleMarshaller.
/// </summary>
public static class DoubleListMarshaller
{
	/// <summary>
	/// Four bytes for the count plus DoubleMarshaller.SizeOf for each element; an empty list gives
	/// 4.
	/// </summary>
	public static int SizeOf(List<double> value)
	{
		int totalSize = sizeof(int);
		foreach(double element in value)
		{
			totalSize += DoubleMarshaller.SizeOf(element);
		}
		return totalSize;
	}
	
	public static void Encode(BinaryWriter toSend, List<double> doubleList, ConnectionHandler ch, IInterfaceBrokers brokers)
	{
		// The snapshot keeps the count and the elements consistent with each other, as in the
		// integer list encoder.
		List<double> tmpDoubleList = new List<double>(doubleList);
		
		int size = tmpDoubleList.Count;
		toSend.Write(size);
		
		foreach(double entry in tmpDoubleList)
		{
			DoubleMarshaller.Encode(toSend, entry, ch);
		}
	}
	
	public static List<double> Decode( BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers)
	{
		int size = data.ReadInt32();
		// A negative count is rejected before any allocation.
		if (size < 0)
		{
			throw new InvalidDataException("Negative double list length: " + size);
		}
		int capacity = 0;
		if (data.BaseStream.CanSeek)
		{
			// Slots here are eight bytes, the size of a double. For example, 20 bytes left after
			// the count give 20 / 8 = 2, so a count of 3 throws EndOfStreamException.
			long remaining = (data.BaseStream.Length - data.BaseStream.Position) / sizeof(double);
			if (size > remaining)
			{
				throw new EndOfStreamException("Double list length exceeds available data: " + size);
			}
			// Preallocation happens only on seekable streams that passed the length check, the
			// same rule as for integer lists.
			capacity = size;
		}
		List<double> doubleList = new List<double>(capacity);
		for(int i = 0 ; i < size; ++i)
		{
			doubleList.Add(DoubleMarshaller.Decode(data, ch));
		}
		return doubleList;
	}
}


/// <summary>
/// Every method returns void, so a caller gets no result back from a log call. The parameters mix
/// strings, ints and the enums marshalled in this file.
/// </summary>
public interface IFlog
{
	void LogSheetInfo(string jobFileName, int jobId, int jobCount, int sheetInJobCount, int copyCount, int sheetInCopyCount, int ceiRequestId, string ceiSessionId, string ceiRequestStatus);
	void LogServiceAction(ServiceActionActionType action, ServiceActionActionState state, string testMri, string testName, string testType);
	void LogError(string errorCode, string mri, string type, string errorDetails, string dateTimeOfOccurrence, string counter, int jobMediaInfoAvailable, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength);
	void LogAlertLight(AlertLightState alertLightState);
	void LogScalableRipChangeOfConfiguration(string changes);
	/// <summary>
	/// jobSize is the only long in these signatures. Its range goes beyond the int used for every
	/// other count and time here.
	/// </summary>
	void LogRipPerformance(int jobId, int jobInputId, RipPerformanceRipType ripType, long jobSize, int spoolTime, RipPerformanceEmulationType emulationType, int pages, string size, int resolutionX, int resolutionY, int totalTime, int ripTime, int perceivedRipTime, int normalizedRipTime);
	void LogVdpDeliversetsPerRecord(int bundleId, int jobInputId, int maxDeliversetsPerRecord, int pagesPerRecord, int minPagesPerRecord, int maxPagesPerRecord, int copies);
	void LogJobScheduler(int jobId, int bundleId, int jobInputId, int calculatedTime, int realTime, int nrOfImages, int nrOfPlexitySwitches, int nrOfSizeSwitches, int nrOfColorSwitches, int nrOfTemperatureSwitches, int nrOfPrcSpdSwitches);
	void LogTpPerformance(int jobId, int jobInputId, TpPerformanceTpEmulationType emulationType, int pages, string size, int resolutionX, int resolutionY, int totalTime);
	void LogRuiConnection(string agent, string platform, int viewportWidth, int viewportHeight, int screenWidth, int screenHeight, int nrOfConnectedPrinters, string language);
	void LogRuiForwardJob(string host);
	void LogRuiSubmitJob(string isAdvanced, int printerId, int nofCopies, string queueName, string jobName, string awfName, string generateTicket);
	void LogRuiDragAndDrop(int numberOfFiles, string fileName, int printerId, string queueName);
	void LogPpmlJobCreator(string creatorName, string hasError);
	/// <summary>
	/// The color settings combine free-text strings with typed enums.
	/// DpColorSettingsPaperSimulation is the three-state value, so NotApplicable is not the same as
	/// False.
	/// </summary>
	void LogDpColorSettings(int jobRipId, int jobReceptionId, int JobInputId, string jobName, int pageNumber, string mediaFamily, string mediaPrintMode, string outputProfile, string simulationProfile, DpColorSettingsPaperSimulation paperSimulation, string deviceRgbInputProfile, RenderingIntent deviceRgbRenderIntent, OverruleEmbeddedProfileIntent overruleRgbProfile, string deviceCmykInputProfile, RenderingIntent deviceCmykRenderIntent, OverruleEmbeddedProfileIntent overruleCmykProfile, string spotColorMatching, string blackAndWhite, string blackPreservation, string cmykSaturationIntentIccCompliant, string pdfOverprintSimulation, string pdfxOutputIntent, ForceBlackOverprint forceBlackOverprint, string imageSmoothing, ImageMoireReduction imageMoireReduction, BlackpointCompensation blackPointCompensation);
	void LogTpColorSettings(int jobRipId, int jobReceptionId, int jobInputId, string jobName, string setupName, int pageNumber, string mediaFamily, string mediaPrintMode, string outputProfile, string simulationProfile, TpColorSettingsPaperSimulation paperSimulation, string defaultRgbInputProfile, string defaultCmykInputProfile, RenderingIntent defaultRenderIntent, string blackAndWhite, string ignoreTonerTransferCurve, string ignoreEmbeddedOutputProfile, string blackPreservation, string pdfAllToBlack, string pdfOverprintSimulation, BlackpointCompensation blackPointCompensation, string micrMode);
	void LogJmfEnabled(int enabled);
	void LogJmfSubmitJob(string senderId, string agentName, string agentVersion);
	void LogJmfKnownDevices(string senderId, string agentName, string agentVersion, string jmfVersion);
	void LogMediaColorCalibration(string mediaFamily, string mediaPrintMode, string frontMeasurementsStripe1, string frontMeasurementsStripe2, string frontMeasurementsStripe3, string frontMeasurementsStripe4, string backMeasurementsStripe1, string backMeasurementsStripe2, string backMeasurementsStripe3, string backMeasurementsStripe4, string frontDtwCyan, string frontDtwMagenta, string frontDtwYellow, string frontDtwBlack, string backDtwCyan, string backDtwMagenta, string backDtwYellow, string backDtwBlack);
	void LogSystemState(SystemStateMainState systemState, SystemStateStateReason systemReason);
	void LogSystemMode(SystemModeSystemModeType systemMode);
	void LogCounterInfo(CounterInfoBillingCounterId counterId, int counterIdValue);
	void LogJobProgress(int jobId, int submissionTime, JobProgressJobState jobState, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength, int sheetCount);
	void LogSentryReject(SentryRejectReason rejectReason, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength);
	void LogMediaPackImport(string mediaFamilyName, MediaPackImportMediaPackImportResult result, string resultDetails);
	void LogMediaParameterEdit(string originalMediaId, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength, string parameter, string oldValue, string newValue);
	/// <summary>
	/// Start and end are both given in seconds as int. The same pair appears in
	/// LogMediaFamilyCalibration.
	/// </summary>
	void LogEngineCalibration(int startDatetimeInSeconds, int endDatetimeInSeconds);
	void LogMediaFamilyCalibration(int startDatetimeInSeconds, int endDatetimeInSeconds);
	void LogMpmParameterEdit(string mediaFamilyName, string mpmName, string parameter, string oldValue, string newValue);
	void LogTunableRangeEdit(string mediaFamilyName, string parameter, string oldRange, string newRange);
	void LogRipVendorId(string ripVendorId);
	/// <summary>
	/// Takes the object whose Callback methods mirror this interface's Log methods.
	/// </summary>
	void RegisterCallback(IFlogCallback callback);
	/// <summary>
	/// Takes no argument, so it does not say which callback to drop.
	/// </summary>
	void UnregisterCallback();
}

/// <summary>
/// Each member matches a Log method in IFlog by name, with a Callback prefix, and by an identical
/// parameter list. Adding a log call means adding it in both interfaces with the same parameters.
/// </summary>
public interface IFlogCallback
{
	void CallbackLogSheetInfo(string jobFileName, int jobId, int jobCount, int sheetInJobCount, int copyCount, int sheetInCopyCount, int ceiRequestId, string ceiSessionId, string ceiRequestStatus);
	void CallbackLogServiceAction(ServiceActionActionType action, ServiceActionActionState state, string testMri, string testName, string testType);
	void CallbackLogError(string errorCode, string mri, string type, string errorDetails, string dateTimeOfOccurrence, string counter, int jobMediaInfoAvailable, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength);
	void CallbackLogAlertLight(AlertLightState alertLightState);
	void CallbackLogScalableRipChangeOfConfiguration(string changes);
	void CallbackLogRipPerformance(int jobId, int jobInputId, RipPerformanceRipType ripType, long jobSize, int spoolTime, RipPerformanceEmulationType emulationType, int pages, string size, int resolutionX, int resolutionY, int totalTime, int ripTime, int perceivedRipTime, int normalizedRipTime);
	void CallbackLogVdpDeliversetsPerRecord(int bundleId, int jobInputId, int maxDeliversetsPerRecord, int pagesPerRecord, int minPagesPerRecord, int maxPagesPerRecord, int copies);
	void CallbackLogJobScheduler(int jobId, int bundleId, int jobInputId, int calculatedTime, int realTime, int nrOfImages, int nrOfPlexitySwitches, int nrOfSizeSwitches, int nrOfColorSwitches, int nrOfTemperatureSwitches, int nrOfPrcSpdSwitches);
	void CallbackLogTpPerformance(int jobId, int jobInputId, TpPerformanceTpEmulationType emulationType, int pages, string size, int resolutionX, int resolutionY, int totalTime);
	void CallbackLogRuiConnection(string agent, string platform, int viewportWidth, int viewportHeight, int screenWidth, int screenHeight, int nrOfConnectedPrinters, string language);
	void CallbackLogRuiForwardJob(string host);
	void CallbackLogRuiSubmitJob(string isAdvanced, int printerId, int nofCopies, string queueName, string jobName, string awfName, string generateTicket);
	void CallbackLogRuiDragAndDrop(int numberOfFiles, string fileName, int printerId, string queueName);
	void CallbackLogPpmlJobCreator(string creatorName, string hasError);
	/// <summary>
	/// The parameter JobInputId is capitalised here and in IFlog.LogDpColorSettings, unlike
	/// jobInputId elsewhere. Callers using named arguments must match that spelling.
	/// </summary>
	void CallbackLogDpColorSettings(int jobRipId, int jobReceptionId, int JobInputId, string jobName, int pageNumber, string mediaFamily, string mediaPrintMode, string outputProfile, string simulationProfile, DpColorSettingsPaperSimulation paperSimulation, string deviceRgbInputProfile, RenderingIntent deviceRgbRenderIntent, OverruleEmbeddedProfileIntent overruleRgbProfile, string deviceCmykInputProfile, RenderingIntent deviceCmykRenderIntent, OverruleEmbeddedProfileIntent overruleCmykProfile, string spotColorMatching, string blackAndWhite, string blackPreservation, string cmykSaturationIntentIccCompliant, string pdfOverprintSimulation, string pdfxOutputIntent, ForceBlackOverprint forceBlackOverprint, string imageSmoothing, ImageMoireReduction imageMoireReduction, BlackpointCompensation blackPointCompensation);
	void CallbackLogTpColorSettings(int jobRipId, int jobReceptionId, int jobInputId, string jobName, string setupName, int pageNumber, string mediaFamily, string mediaPrintMode, string outputProfile, string simulationProfile, TpColorSettingsPaperSimulation paperSimulation, string defaultRgbInputProfile, string defaultCmykInputProfile, RenderingIntent defaultRenderIntent, string blackAndWhite, string ignoreTonerTransferCurve, string ignoreEmbeddedOutputProfile, string blackPreservation, string pdfAllToBlack, string pdfOverprintSimulation, BlackpointCompensation blackPointCompensation, string micrMode);
	void CallbackLogJmfEnabled(int enabled);
	void CallbackLogJmfSubmitJob(string senderId, string agentName, string agentVersion);
	void CallbackLogJmfKnownDevices(string senderId, string agentName, string agentVersion, string jmfVersion);
	void CallbackLogMediaColorCalibration(string mediaFamily, string mediaPrintMode, string frontMeasurementsStripe1, string frontMeasurementsStripe2, string frontMeasurementsStripe3, string frontMeasurementsStripe4, string backMeasurementsStripe1, string backMeasurementsStripe2, string backMeasurementsStripe3, string backMeasurementsStripe4, string frontDtwCyan, string frontDtwMagenta, string frontDtwYellow, string frontDtwBlack, string backDtwCyan, string backDtwMagenta, string backDtwYellow, string backDtwBlack);
	void CallbackLogSystemState(SystemStateMainState systemState, SystemStateStateReason systemReason);
	void CallbackLogSystemMode(SystemModeSystemModeType systemMode);
	void CallbackLogCounterInfo(CounterInfoBillingCounterId counterId, int counterIdValue);
	void CallbackLogJobProgress(int jobId, int submissionTime, JobProgressJobState jobState, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength, int sheetCount);
	void CallbackLogSentryReject(SentryRejectReason rejectReason, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength);
	void CallbackLogMediaPackImport(string mediaFamilyName, MediaPackImportMediaPackImportResult result, string resultDetails);
	void CallbackLogMediaParameterEdit(string originalMediaId, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength, string parameter, string oldValue, string newValue);
	void CallbackLogEngineCalibration(int startDatetimeInSeconds, int endDatetimeInSeconds);
	void CallbackLogMediaFamilyCalibration(int startDatetimeInSeconds, int endDatetimeInSeconds);
	void CallbackLogMpmParameterEdit(string mediaFamilyName, string mpmName, string parameter, string oldValue, string newValue);
	void CallbackLogTunableRangeEdit(string mediaFamilyName, string parameter, string oldRange, string newRange);
	/// <summary>
	/// The last callback, matching IFlog.LogRipVendorId. It carries a single string.
	/// </summary>
	void CallbackLogRipVendorId(string ripVendorId);
}
}
