/*
 * Forwards log callbacks from this process over an Ipc2 connection to a remote stub. Each call
 * method packs a 9-byte header (stub id, the one-byte module id and a method number) and then its
 * arguments, in parameter order, into a buffer from the connection handler. It sends the buffer,
 * gets back a reply stream and frees it at once. The module id for "flogi" is looked up once in
 * the constructor and stamped into every message. A reference count starts at 1 and is raised by
 * IncreaseReferenceCount; ReleaseReferences sends it in a release message (method 36) and
 * unregisters the proxy, whether it is called directly or from the finalizer. Every call method
 * ends with GC.KeepAlive so the finalizer cannot release the stub while a call is still in flight.
 */
using System;
using Ixvera.Proglibs.Ipc2;
using Ixvera.IFace.Printqualitysettings;


namespace Ixvera.IFace.Flogi
{
/// <summary>
/// PROXY: Flogi component of the Ciel caller
/// </summary>
internal class FlogCallbackProxy : IFlogCallback, IProxy
{
  /// <summary>
  /// Identifies the remote stub this proxy talks to. It is the first field written in every
  /// message, the release message included, and it is the key passed to RemoveProxy when the proxy
  /// is released.
  /// </summary>
  public int StubId { get; }

  /// <summary>
  /// The stub id comes from the caller and is not checked here. mConnectionHandler is assigned
  /// before GetModuleId is called on it, so that order must be kept if the constructor body is
  /// changed.
  /// </summary>
  internal FlogCallbackProxy(int stubId, ConnectionHandler connectionHandler, IInterfaceBrokers brokers)
  {
    StubId = stubId;
    mConnectionHandler = connectionHandler;
    mBrokers = brokers;
    // Looked up once per proxy and reused as the single byte after the stub id in every message,
    // including the release message. Changing the name string changes which module the remote side
    // routes these calls to.
    mModuleId = mConnectionHandler.GetModuleId("flogi");
  }

  /// <summary>
  /// A proxy dropped without an explicit ReleaseReferences still releases its remote references
  /// when the garbage collector finalizes it.
  /// </summary>
  ~FlogCallbackProxy()
  {
    try
    {
      // ReleaseReferences sets mDisposed itself, so after an explicit release the finalizer finds
      // it true and sends nothing. GC.SuppressFinalize is not called anywhere here, so this check
      // is the only thing that stops a second release message.
      if(!mDisposed)
      {
        ReleaseReferences();
      }
    }
    catch(Exception)
    {
      // Any exception thrown while releasing is swallowed. An exception escaping a finalizer on
      // the finalizer thread would terminate the process, so the release is best effort on this
      // path.
      return;
    }
  }

  /// <summary>
  /// Release call back.
  /// </summary>
  public void ReleaseReferences()
  {
    // Set before anything that can throw. If Send fails below, the flag is already true, so the
    // finalizer will not try the release again later.
    mDisposed = true;
    // When the connection is down, no message is sent, but the proxy is still removed from the
    // handler at the end of the method.
    if(mConnectionHandler.IsConnected)
    {
      //send release reference message
      ByteStream callStream = mConnectionHandler.Allocate(13);

      // The 13-byte allocation is the 9-byte header that every call method reserves (stub id,
      // module byte, method number) plus four bytes for the reference count. The fields must go
      // out in this order because the remote stub reads them by position.
      IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
      ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
      // Method number 36 marks the release message. The call methods below use 37 through 68, one
      // number each, so a new call needs a number the remote stub also maps to it.
      IntMarshaller.Encode(callStream.Writer, 36, mConnectionHandler);
      // Sends the whole accumulated count in one message: 1 for a fresh proxy plus one per
      // IncreaseReferenceCount call. For example, two increases give 3, so the remote side drops
      // three references at once.
      IntMarshaller.Encode(callStream.Writer, mReferenceCount, mConnectionHandler);

      // The second argument is true here, as in every call method. The reply stream is not read;
      // it is only handed back to Free.
      ByteStream retStream = mConnectionHandler.Send(callStream, true);

      // Every Send in this class is paired with a Free of its reply stream, both here and in each
      // call method.
      mConnectionHandler.Free(retStream);

    }
    // Runs whether or not a message was sent, so the handler stops tracking this StubId in both
    // cases. If Send throws above, this line is skipped.
    mConnectionHandler.RemoveProxy(StubId);
  }

  /// <summary>
  /// Turns true at the start of ReleaseReferences and never goes back to false. Only the finalizer
  /// reads it.
  /// </summary>
  private bool mDisposed = false;

  /// <summary>
  /// Used for every allocation, send and free, for the connection check and for the module lookup.
  /// It is not reassigned after the constructor.
  /// </summary>
  private ConnectionHandler mConnectionHandler;
  private readonly IInterfaceBrokers mBrokers;
  /// <summary>
  /// One byte wide because it is written with ByteMarshaller. It is fixed for the proxy's lifetime.
  /// </summary>
  private byte mModuleId;
  /// <summary>
  /// Starts at 1, so a proxy that was never shared releases a single reference. Only
  /// IncreaseReferenceCount changes it, and ReleaseReferences sends its current value.
  /// </summary>
  private int mReferenceCount = 1;

  public void IncreaseReferenceCount()
  {
    // Locks on the proxy instance so that concurrent increases are not lost, since ++ on an int
    // field is a separate read and write and is not atomic on its own.
    lock(this)
    {
      ++mReferenceCount;
    }
  }

  /// <summary>
  /// Method 37. The size starts at 9 for the header, and each argument adds the size reported by
  /// the same marshaller that later encodes it. The SizeOf list and the Encode list must name the
  /// same arguments in the same order. Otherwise the buffer is sized wrongly or the stub reads
  /// fields into the wrong slots.
  /// </summary>
  public void CallbackLogSheetInfo(string jobFileName, int jobId, int jobCount, int sheetInJobCount, int copyCount, int sheetInCopyCount, int ceiRequestId, string ceiSessionId, string ceiRequestStatus)
  {
    // Taking ints at four bytes, as the 13-byte release message implies, the six ints here add 24,
    // so the buffer is 33 bytes plus whatever the three strings take.
    int size = 9;
    size += StringMarshaller.SizeOf(jobFileName);
    size += IntMarshaller.SizeOf(jobId);
    size += IntMarshaller.SizeOf(jobCount);
    size += IntMarshaller.SizeOf(sheetInJobCount);
    size += IntMarshaller.SizeOf(copyCount);
    size += IntMarshaller.SizeOf(sheetInCopyCount);
    size += IntMarshaller.SizeOf(ceiRequestId);
    size += StringMarshaller.SizeOf(ceiSessionId);
    size += StringMarshaller.SizeOf(ceiRequestStatus);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    // The header is written first in every call: StubId, then the module byte, then the method
    // number. It fills the 9 bytes reserved at the start of the size.
    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 37, mConnectionHandler);

    // The arguments follow in parameter order, starting with jobFileName. The remote stub decodes
    // them in this same order to rebuild the call.
    StringMarshaller.Encode(callStream.Writer, jobFileName, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, jobId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, jobCount, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, sheetInJobCount, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, copyCount, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, sheetInCopyCount, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, ceiRequestId, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, ceiSessionId, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, ceiRequestStatus, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    // The reply from Send carries no value for this void callback, so it is freed straight away
    // without being read.
    mConnectionHandler.Free(retStream);

    // Keeps this proxy reachable until Send has returned. Without it, the GC could finalize the
    // proxy after its last field read, and the finalizer would release the stub while this call is
    // still in flight.
    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 38. The two enum arguments are sized and encoded by their own marshallers, so their
  /// width on the wire is decided there, not in this class.
  /// </summary>
  public void CallbackLogServiceAction(ServiceActionActionType action, ServiceActionActionState state, string testMri, string testName, string testType)
  {
    int size = 9;
    size += ServiceActionActionTypeMarshaller.SizeOf(action);
    size += ServiceActionActionStateMarshaller.SizeOf(state);
    size += StringMarshaller.SizeOf(testMri);
    size += StringMarshaller.SizeOf(testName);
    size += StringMarshaller.SizeOf(testType);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 38, mConnectionHandler);

    ServiceActionActionTypeMarshaller.Encode(callStream.Writer, action, mConnectionHandler);
    ServiceActionActionStateMarshaller.Encode(callStream.Writer, state, mConnectionHandler);
    // The three strings follow the two enums. Swapping two of them, such as testName and testType,
    // would still compile, but the stub would read each into the other's slot.
    StringMarshaller.Encode(callStream.Writer, testMri, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, testName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, testType, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 39. It carries six leading strings, then an int flag, then a media block mixing strings
  /// and ints. With ints at four bytes, the eight ints add 32, so the buffer is 41 bytes plus the
  /// nine strings.
  /// </summary>
  public void CallbackLogError(string errorCode, string mri, string type, string errorDetails, string dateTimeOfOccurrence, string counter, int jobMediaInfoAvailable, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(errorCode);
    size += StringMarshaller.SizeOf(mri);
    size += StringMarshaller.SizeOf(type);
    size += StringMarshaller.SizeOf(errorDetails);
    size += StringMarshaller.SizeOf(dateTimeOfOccurrence);
    size += StringMarshaller.SizeOf(counter);
    size += IntMarshaller.SizeOf(jobMediaInfoAvailable);
    size += StringMarshaller.SizeOf(mediaName);
    size += StringMarshaller.SizeOf(mediaType);
    size += IntMarshaller.SizeOf(mediaWidth);
    size += IntMarshaller.SizeOf(mediaHeight);
    size += IntMarshaller.SizeOf(mediaWeight);
    size += StringMarshaller.SizeOf(mediaColor);
    size += IntMarshaller.SizeOf(punchCount);
    size += IntMarshaller.SizeOf(tabInclusive);
    size += IntMarshaller.SizeOf(insert);
    size += IntMarshaller.SizeOf(cycleLength);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 39, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, errorCode, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mri, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, type, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, errorDetails, mConnectionHandler);
    // dateTimeOfOccurrence and counter travel as strings. The proxy does not parse or check them;
    // their text is passed to the stub as given.
    StringMarshaller.Encode(callStream.Writer, dateTimeOfOccurrence, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, counter, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, jobMediaInfoAvailable, mConnectionHandler);
    // The media block from mediaName to cycleLength has the same field order here as in
    // CallbackLogJobProgress, CallbackLogSentryReject and CallbackLogMediaParameterEdit.
    StringMarshaller.Encode(callStream.Writer, mediaName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaType, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, mediaWidth, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, mediaHeight, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, mediaWeight, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaColor, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, punchCount, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, tabInclusive, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, insert, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, cycleLength, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    // As in every call method, KeepAlive comes after Free, so the whole send-and-free sequence
    // runs with the proxy still reachable.
    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 40, one of the smallest payloads: the 9-byte header plus a single enum whose size comes
  /// from AlertLightStateMarshaller.
  /// </summary>
  public void CallbackLogAlertLight(AlertLightState alertLightState)
  {
    int size = 9;
    size += AlertLightStateMarshaller.SizeOf(alertLightState);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 40, mConnectionHandler);

    // The enum is written with the same marshaller that sized it. Both uses must change together
    // if the type's encoding changes.
    AlertLightStateMarshaller.Encode(callStream.Writer, alertLightState, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 41: the header plus one string. The total message size therefore depends entirely on
  /// how StringMarshaller measures changes.
  /// </summary>
  public void CallbackLogScalableRipChangeOfConfiguration(string changes)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(changes);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 41, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, changes, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 42. One of its parameters is a string called size, so the running total is kept in
  /// size2 instead. jobSize is the only long argument in this class, and both its sizing and its
  /// encoding go through LongMarshaller.
  /// </summary>
  public void CallbackLogRipPerformance(int jobId, int jobInputId, RipPerformanceRipType ripType, long jobSize, int spoolTime, RipPerformanceEmulationType emulationType, int pages, string size, int resolutionX, int resolutionY, int totalTime, int ripTime, int perceivedRipTime, int normalizedRipTime)
  {
    int size2 = 9;
    size2 += IntMarshaller.SizeOf(jobId);
    size2 += IntMarshaller.SizeOf(jobInputId);
    size2 += RipPerformanceRipTypeMarshaller.SizeOf(ripType);
    size2 += LongMarshaller.SizeOf(jobSize);
    size2 += IntMarshaller.SizeOf(spoolTime);
    size2 += RipPerformanceEmulationTypeMarshaller.SizeOf(emulationType);
    size2 += IntMarshaller.SizeOf(pages);
    // This measures the string argument named size, not the running total held in size2.
    size2 += StringMarshaller.SizeOf(size);
    size2 += IntMarshaller.SizeOf(resolutionX);
    size2 += IntMarshaller.SizeOf(resolutionY);
    size2 += IntMarshaller.SizeOf(totalTime);
    size2 += IntMarshaller.SizeOf(ripTime);
    size2 += IntMarshaller.SizeOf(perceivedRipTime);
    size2 += IntMarshaller.SizeOf(normalizedRipTime);
    ByteStream callStream = mConnectionHandler.Allocate(size2);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 42, mConnectionHandler);

    IntMarshaller.Encode(callStream.Writer, jobId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, jobInputId, mConnectionHandler);
    RipPerformanceRipTypeMarshaller.Encode(callStream.Writer, ripType, mConnectionHandler);
    // Sizing and encoding of jobSize both use LongMarshaller. Each field must use one marshaller
    // for both steps, or the allocated size and the written bytes differ.
    LongMarshaller.Encode(callStream.Writer, jobSize, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, spoolTime, mConnectionHandler);
    RipPerformanceEmulationTypeMarshaller.Encode(callStream.Writer, emulationType, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, pages, mConnectionHandler);
    // The string size sits between pages and resolutionX, the same position it has in
    // CallbackLogTpPerformance.
    StringMarshaller.Encode(callStream.Writer, size, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, resolutionX, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, resolutionY, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, totalTime, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, ripTime, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, perceivedRipTime, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, normalizedRipTime, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 43. All seven arguments are ints, so at four bytes each the buffer is 9 + 28 = 37
  /// bytes, whatever the values are.
  /// </summary>
  public void CallbackLogVdpDeliversetsPerRecord(int bundleId, int jobInputId, int maxDeliversetsPerRecord, int pagesPerRecord, int minPagesPerRecord, int maxPagesPerRecord, int copies)
  {
    int size = 9;
    size += IntMarshaller.SizeOf(bundleId);
    size += IntMarshaller.SizeOf(jobInputId);
    size += IntMarshaller.SizeOf(maxDeliversetsPerRecord);
    size += IntMarshaller.SizeOf(pagesPerRecord);
    size += IntMarshaller.SizeOf(minPagesPerRecord);
    size += IntMarshaller.SizeOf(maxPagesPerRecord);
    size += IntMarshaller.SizeOf(copies);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 43, mConnectionHandler);

    // bundleId goes first here, while CallbackLogJobScheduler sends jobId before bundleId. Each
    // method number has its own fixed order that the stub expects.
    IntMarshaller.Encode(callStream.Writer, bundleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, jobInputId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, maxDeliversetsPerRecord, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, pagesPerRecord, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, minPagesPerRecord, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, maxPagesPerRecord, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, copies, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 44. It carries eleven ints and no variable-width field: 9 + 11 × 4 = 53 bytes.
  /// </summary>
  public void CallbackLogJobScheduler(int jobId, int bundleId, int jobInputId, int calculatedTime, int realTime, int nrOfImages, int nrOfPlexitySwitches, int nrOfSizeSwitches, int nrOfColorSwitches, int nrOfTemperatureSwitches, int nrOfPrcSpdSwitches)
  {
    int size = 9;
    size += IntMarshaller.SizeOf(jobId);
    size += IntMarshaller.SizeOf(bundleId);
    size += IntMarshaller.SizeOf(jobInputId);
    size += IntMarshaller.SizeOf(calculatedTime);
    size += IntMarshaller.SizeOf(realTime);
    size += IntMarshaller.SizeOf(nrOfImages);
    size += IntMarshaller.SizeOf(nrOfPlexitySwitches);
    size += IntMarshaller.SizeOf(nrOfSizeSwitches);
    size += IntMarshaller.SizeOf(nrOfColorSwitches);
    size += IntMarshaller.SizeOf(nrOfTemperatureSwitches);
    size += IntMarshaller.SizeOf(nrOfPrcSpdSwitches);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 44, mConnectionHandler);

    IntMarshaller.Encode(callStream.Writer, jobId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, bundleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, jobInputId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, calculatedTime, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, realTime, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, nrOfImages, mConnectionHandler);
    // The switch counters go out in parameter order, from nrOfPlexitySwitches to
    // nrOfPrcSpdSwitches, after the timing and image counts.
    IntMarshaller.Encode(callStream.Writer, nrOfPlexitySwitches, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, nrOfSizeSwitches, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, nrOfColorSwitches, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, nrOfTemperatureSwitches, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, nrOfPrcSpdSwitches, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 45. As in method 42, a string parameter is called size, so the total is kept in size2.
  /// It has the same shape as method 42 without the rip type, job size, spool time and the three
  /// extra timing fields.
  /// </summary>
  public void CallbackLogTpPerformance(int jobId, int jobInputId, TpPerformanceTpEmulationType emulationType, int pages, string size, int resolutionX, int resolutionY, int totalTime)
  {
    int size2 = 9;
    size2 += IntMarshaller.SizeOf(jobId);
    size2 += IntMarshaller.SizeOf(jobInputId);
    size2 += TpPerformanceTpEmulationTypeMarshaller.SizeOf(emulationType);
    size2 += IntMarshaller.SizeOf(pages);
    size2 += StringMarshaller.SizeOf(size);
    size2 += IntMarshaller.SizeOf(resolutionX);
    size2 += IntMarshaller.SizeOf(resolutionY);
    size2 += IntMarshaller.SizeOf(totalTime);
    ByteStream callStream = mConnectionHandler.Allocate(size2);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 45, mConnectionHandler);

    IntMarshaller.Encode(callStream.Writer, jobId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, jobInputId, mConnectionHandler);
    TpPerformanceTpEmulationTypeMarshaller.Encode(callStream.Writer, emulationType, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, pages, mConnectionHandler);
    // The string argument size is written here, between pages and resolutionX.
    StringMarshaller.Encode(callStream.Writer, size, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, resolutionX, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, resolutionY, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, totalTime, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 46. Strings and ints are interleaved: the two leading strings, then the viewport width
  /// and height, then the screen width and height, the printer count, and language last.
  /// </summary>
  public void CallbackLogRuiConnection(string agent, string platform, int viewportWidth, int viewportHeight, int screenWidth, int screenHeight, int nrOfConnectedPrinters, string language)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(agent);
    size += StringMarshaller.SizeOf(platform);
    size += IntMarshaller.SizeOf(viewportWidth);
    size += IntMarshaller.SizeOf(viewportHeight);
    size += IntMarshaller.SizeOf(screenWidth);
    size += IntMarshaller.SizeOf(screenHeight);
    size += IntMarshaller.SizeOf(nrOfConnectedPrinters);
    size += StringMarshaller.SizeOf(language);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 46, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, agent, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, platform, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, viewportWidth, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, viewportHeight, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, screenWidth, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, screenHeight, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, nrOfConnectedPrinters, mConnectionHandler);
    // language closes the payload. Any field added after it must also be added to the size sum
    // above.
    StringMarshaller.Encode(callStream.Writer, language, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 47: the header plus one string, laid out the same way as method 41 but told apart by
  /// its method number.
  /// </summary>
  public void CallbackLogRuiForwardJob(string host)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(host);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 47, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, host, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 48. isAdvanced and generateTicket are strings, not bools, so whatever text the caller
  /// gives is sent unchanged.
  /// </summary>
  public void CallbackLogRuiSubmitJob(string isAdvanced, int printerId, int nofCopies, string queueName, string jobName, string awfName, string generateTicket)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(isAdvanced);
    size += IntMarshaller.SizeOf(printerId);
    size += IntMarshaller.SizeOf(nofCopies);
    size += StringMarshaller.SizeOf(queueName);
    size += StringMarshaller.SizeOf(jobName);
    size += StringMarshaller.SizeOf(awfName);
    size += StringMarshaller.SizeOf(generateTicket);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 48, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, isAdvanced, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, printerId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, nofCopies, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, queueName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, jobName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, awfName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, generateTicket, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 49. Two ints and two strings alternate: numberOfFiles, fileName, printerId, queueName.
  /// </summary>
  public void CallbackLogRuiDragAndDrop(int numberOfFiles, string fileName, int printerId, string queueName)
  {
    int size = 9;
    size += IntMarshaller.SizeOf(numberOfFiles);
    size += StringMarshaller.SizeOf(fileName);
    size += IntMarshaller.SizeOf(printerId);
    size += StringMarshaller.SizeOf(queueName);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 49, mConnectionHandler);

    IntMarshaller.Encode(callStream.Writer, numberOfFiles, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, fileName, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, printerId, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, queueName, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 50: two strings. hasError is text, not a bool.
  /// </summary>
  public void CallbackLogPpmlJobCreator(string creatorName, string hasError)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(creatorName);
    size += StringMarshaller.SizeOf(hasError);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 50, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, creatorName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, hasError, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 51, the longest argument list in this class at 26 arguments. RenderingIntent and
  /// OverruleEmbeddedProfileIntent each appear twice, once for the RGB group and once for the CMYK
  /// group, and each type uses one marshaller both times.
  /// </summary>
  public void CallbackLogDpColorSettings(int jobRipId, int jobReceptionId, int JobInputId, string jobName, int pageNumber, string mediaFamily, string mediaPrintMode, string outputProfile, string simulationProfile, DpColorSettingsPaperSimulation paperSimulation, string deviceRgbInputProfile, RenderingIntent deviceRgbRenderIntent, OverruleEmbeddedProfileIntent overruleRgbProfile, string deviceCmykInputProfile, RenderingIntent deviceCmykRenderIntent, OverruleEmbeddedProfileIntent overruleCmykProfile, string spotColorMatching, string blackAndWhite, string blackPreservation, string cmykSaturationIntentIccCompliant, string pdfOverprintSimulation, string pdfxOutputIntent, ForceBlackOverprint forceBlackOverprint, string imageSmoothing, ImageMoireReduction imageMoireReduction, BlackpointCompensation blackPointCompensation)
  {
    int size = 9;
    size += IntMarshaller.SizeOf(jobRipId);
    size += IntMarshaller.SizeOf(jobReceptionId);
    // The capitalised JobInputId is a plain int parameter like the others and is sized and encoded
    // in third position.
    size += IntMarshaller.SizeOf(JobInputId);
    size += StringMarshaller.SizeOf(jobName);
    size += IntMarshaller.SizeOf(pageNumber);
    size += StringMarshaller.SizeOf(mediaFamily);
    size += StringMarshaller.SizeOf(mediaPrintMode);
    size += StringMarshaller.SizeOf(outputProfile);
    size += StringMarshaller.SizeOf(simulationProfile);
    size += DpColorSettingsPaperSimulationMarshaller.SizeOf(paperSimulation);
    size += StringMarshaller.SizeOf(deviceRgbInputProfile);
    size += RenderingIntentMarshaller.SizeOf(deviceRgbRenderIntent);
    size += OverruleEmbeddedProfileIntentMarshaller.SizeOf(overruleRgbProfile);
    size += StringMarshaller.SizeOf(deviceCmykInputProfile);
    size += RenderingIntentMarshaller.SizeOf(deviceCmykRenderIntent);
    size += OverruleEmbeddedProfileIntentMarshaller.SizeOf(overruleCmykProfile);
    size += StringMarshaller.SizeOf(spotColorMatching);
    size += StringMarshaller.SizeOf(blackAndWhite);
    size += StringMarshaller.SizeOf(blackPreservation);
    size += StringMarshaller.SizeOf(cmykSaturationIntentIccCompliant);
    size += StringMarshaller.SizeOf(pdfOverprintSimulation);
    size += StringMarshaller.SizeOf(pdfxOutputIntent);
    size += ForceBlackOverprintMarshaller.SizeOf(forceBlackOverprint);
    size += StringMarshaller.SizeOf(imageSmoothing);
    size += ImageMoireReductionMarshaller.SizeOf(imageMoireReduction);
    size += BlackpointCompensationMarshaller.SizeOf(blackPointCompensation);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 51, mConnectionHandler);

    IntMarshaller.Encode(callStream.Writer, jobRipId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, jobReceptionId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, JobInputId, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, jobName, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, pageNumber, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaFamily, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaPrintMode, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, outputProfile, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, simulationProfile, mConnectionHandler);
    DpColorSettingsPaperSimulationMarshaller.Encode(callStream.Writer, paperSimulation, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, deviceRgbInputProfile, mConnectionHandler);
    // The RGB group goes out as input profile, render intent, overrule setting. The CMYK group
    // that follows repeats the same order, so the stub can decode both with one pattern.
    RenderingIntentMarshaller.Encode(callStream.Writer, deviceRgbRenderIntent, mConnectionHandler);
    OverruleEmbeddedProfileIntentMarshaller.Encode(callStream.Writer, overruleRgbProfile, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, deviceCmykInputProfile, mConnectionHandler);
    RenderingIntentMarshaller.Encode(callStream.Writer, deviceCmykRenderIntent, mConnectionHandler);
    OverruleEmbeddedProfileIntentMarshaller.Encode(callStream.Writer, overruleCmykProfile, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, spotColorMatching, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, blackAndWhite, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, blackPreservation, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, cmykSaturationIntentIccCompliant, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, pdfOverprintSimulation, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, pdfxOutputIntent, mConnectionHandler);
    ForceBlackOverprintMarshaller.Encode(callStream.Writer, forceBlackOverprint, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, imageSmoothing, mConnectionHandler);
    ImageMoireReductionMarshaller.Encode(callStream.Writer, imageMoireReduction, mConnectionHandler);
    // blackPointCompensation is the last field. Its marshaller is shared with method 52, where it
    // is the second-to-last field.
    BlackpointCompensationMarshaller.Encode(callStream.Writer, blackPointCompensation, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 52. It shares the RenderingIntent and BlackpointCompensation marshallers with method
  /// 51. It has a single default render intent and inserts setupName right after jobName.
  /// </summary>
  public void CallbackLogTpColorSettings(int jobRipId, int jobReceptionId, int jobInputId, string jobName, string setupName, int pageNumber, string mediaFamily, string mediaPrintMode, string outputProfile, string simulationProfile, TpColorSettingsPaperSimulation paperSimulation, string defaultRgbInputProfile, string defaultCmykInputProfile, RenderingIntent defaultRenderIntent, string blackAndWhite, string ignoreTonerTransferCurve, string ignoreEmbeddedOutputProfile, string blackPreservation, string pdfAllToBlack, string pdfOverprintSimulation, BlackpointCompensation blackPointCompensation, string micrMode)
  {
    int size = 9;
    size += IntMarshaller.SizeOf(jobRipId);
    size += IntMarshaller.SizeOf(jobReceptionId);
    size += IntMarshaller.SizeOf(jobInputId);
    size += StringMarshaller.SizeOf(jobName);
    size += StringMarshaller.SizeOf(setupName);
    size += IntMarshaller.SizeOf(pageNumber);
    size += StringMarshaller.SizeOf(mediaFamily);
    size += StringMarshaller.SizeOf(mediaPrintMode);
    size += StringMarshaller.SizeOf(outputProfile);
    size += StringMarshaller.SizeOf(simulationProfile);
    size += TpColorSettingsPaperSimulationMarshaller.SizeOf(paperSimulation);
    size += StringMarshaller.SizeOf(defaultRgbInputProfile);
    size += StringMarshaller.SizeOf(defaultCmykInputProfile);
    size += RenderingIntentMarshaller.SizeOf(defaultRenderIntent);
    size += StringMarshaller.SizeOf(blackAndWhite);
    size += StringMarshaller.SizeOf(ignoreTonerTransferCurve);
    size += StringMarshaller.SizeOf(ignoreEmbeddedOutputProfile);
    size += StringMarshaller.SizeOf(blackPreservation);
    size += StringMarshaller.SizeOf(pdfAllToBlack);
    size += StringMarshaller.SizeOf(pdfOverprintSimulation);
    size += BlackpointCompensationMarshaller.SizeOf(blackPointCompensation);
    size += StringMarshaller.SizeOf(micrMode);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 52, mConnectionHandler);

    IntMarshaller.Encode(callStream.Writer, jobRipId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, jobReceptionId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, jobInputId, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, jobName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, setupName, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, pageNumber, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaFamily, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaPrintMode, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, outputProfile, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, simulationProfile, mConnectionHandler);
    TpColorSettingsPaperSimulationMarshaller.Encode(callStream.Writer, paperSimulation, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, defaultRgbInputProfile, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, defaultCmykInputProfile, mConnectionHandler);
    RenderingIntentMarshaller.Encode(callStream.Writer, defaultRenderIntent, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, blackAndWhite, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, ignoreTonerTransferCurve, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, ignoreEmbeddedOutputProfile, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, blackPreservation, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, pdfAllToBlack, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, pdfOverprintSimulation, mConnectionHandler);
    BlackpointCompensationMarshaller.Encode(callStream.Writer, blackPointCompensation, mConnectionHandler);
    // micrMode is the last field written and the last one added to the size.
    StringMarshaller.Encode(callStream.Writer, micrMode, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 53. enabled is sent as a plain int with no range check. The buffer is 9 + 4 = 13 bytes,
  /// the same size as the release message.
  /// </summary>
  public void CallbackLogJmfEnabled(int enabled)
  {
    int size = 9;
    size += IntMarshaller.SizeOf(enabled);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 53, mConnectionHandler);

    IntMarshaller.Encode(callStream.Writer, enabled, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 54: three strings in the order senderId, agentName, agentVersion.
  /// </summary>
  public void CallbackLogJmfSubmitJob(string senderId, string agentName, string agentVersion)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(senderId);
    size += StringMarshaller.SizeOf(agentName);
    size += StringMarshaller.SizeOf(agentVersion);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 54, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, senderId, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, agentName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, agentVersion, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 55. It starts with the same three strings in the same order as method 54, then adds
  /// jmfVersion.
  /// </summary>
  public void CallbackLogJmfKnownDevices(string senderId, string agentName, string agentVersion, string jmfVersion)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(senderId);
    size += StringMarshaller.SizeOf(agentName);
    size += StringMarshaller.SizeOf(agentVersion);
    size += StringMarshaller.SizeOf(jmfVersion);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 55, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, senderId, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, agentName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, agentVersion, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, jmfVersion, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 56. It has eighteen strings and no fixed-width argument, so its size rests entirely on
  /// StringMarshaller.SizeOf. The order is the two media strings, front stripes 1 to 4, back
  /// stripes 1 to 4, front values cyan to black, then back values cyan to black.
  /// </summary>
  public void CallbackLogMediaColorCalibration(string mediaFamily, string mediaPrintMode, string frontMeasurementsStripe1, string frontMeasurementsStripe2, string frontMeasurementsStripe3, string frontMeasurementsStripe4, string backMeasurementsStripe1, string backMeasurementsStripe2, string backMeasurementsStripe3, string backMeasurementsStripe4, string frontDtwCyan, string frontDtwMagenta, string frontDtwYellow, string frontDtwBlack, string backDtwCyan, string backDtwMagenta, string backDtwYellow, string backDtwBlack)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(mediaFamily);
    size += StringMarshaller.SizeOf(mediaPrintMode);
    size += StringMarshaller.SizeOf(frontMeasurementsStripe1);
    size += StringMarshaller.SizeOf(frontMeasurementsStripe2);
    size += StringMarshaller.SizeOf(frontMeasurementsStripe3);
    size += StringMarshaller.SizeOf(frontMeasurementsStripe4);
    size += StringMarshaller.SizeOf(backMeasurementsStripe1);
    size += StringMarshaller.SizeOf(backMeasurementsStripe2);
    size += StringMarshaller.SizeOf(backMeasurementsStripe3);
    size += StringMarshaller.SizeOf(backMeasurementsStripe4);
    size += StringMarshaller.SizeOf(frontDtwCyan);
    size += StringMarshaller.SizeOf(frontDtwMagenta);
    size += StringMarshaller.SizeOf(frontDtwYellow);
    size += StringMarshaller.SizeOf(frontDtwBlack);
    size += StringMarshaller.SizeOf(backDtwCyan);
    size += StringMarshaller.SizeOf(backDtwMagenta);
    size += StringMarshaller.SizeOf(backDtwYellow);
    size += StringMarshaller.SizeOf(backDtwBlack);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 56, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, mediaFamily, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaPrintMode, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, frontMeasurementsStripe1, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, frontMeasurementsStripe2, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, frontMeasurementsStripe3, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, frontMeasurementsStripe4, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, backMeasurementsStripe1, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, backMeasurementsStripe2, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, backMeasurementsStripe3, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, backMeasurementsStripe4, mConnectionHandler);
    // The per-colour values go out front side first, each side as cyan, magenta, yellow, black.
    // The stub reads them in that order.
    StringMarshaller.Encode(callStream.Writer, frontDtwCyan, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, frontDtwMagenta, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, frontDtwYellow, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, frontDtwBlack, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, backDtwCyan, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, backDtwMagenta, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, backDtwYellow, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, backDtwBlack, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 57: two enums, the main state before the reason, each sized and written by its own
  /// marshaller.
  /// </summary>
  public void CallbackLogSystemState(SystemStateMainState systemState, SystemStateStateReason systemReason)
  {
    int size = 9;
    size += SystemStateMainStateMarshaller.SizeOf(systemState);
    size += SystemStateStateReasonMarshaller.SizeOf(systemReason);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 57, mConnectionHandler);

    SystemStateMainStateMarshaller.Encode(callStream.Writer, systemState, mConnectionHandler);
    SystemStateStateReasonMarshaller.Encode(callStream.Writer, systemReason, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 58: one enum, laid out like method 40 but with a different marshaller and method
  /// number.
  /// </summary>
  public void CallbackLogSystemMode(SystemModeSystemModeType systemMode)
  {
    int size = 9;
    size += SystemModeSystemModeTypeMarshaller.SizeOf(systemMode);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 58, mConnectionHandler);

    SystemModeSystemModeTypeMarshaller.Encode(callStream.Writer, systemMode, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 59. The enum identifying the counter comes first, then its int value, so the stub reads
  /// the id before the value.
  /// </summary>
  public void CallbackLogCounterInfo(CounterInfoBillingCounterId counterId, int counterIdValue)
  {
    int size = 9;
    size += CounterInfoBillingCounterIdMarshaller.SizeOf(counterId);
    size += IntMarshaller.SizeOf(counterIdValue);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 59, mConnectionHandler);

    CounterInfoBillingCounterIdMarshaller.Encode(callStream.Writer, counterId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, counterIdValue, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 60. jobId, submissionTime and the job-state enum come first, then the shared media
  /// block, with sheetCount appended last.
  /// </summary>
  public void CallbackLogJobProgress(int jobId, int submissionTime, JobProgressJobState jobState, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength, int sheetCount)
  {
    int size = 9;
    size += IntMarshaller.SizeOf(jobId);
    size += IntMarshaller.SizeOf(submissionTime);
    size += JobProgressJobStateMarshaller.SizeOf(jobState);
    size += StringMarshaller.SizeOf(mediaName);
    size += StringMarshaller.SizeOf(mediaType);
    size += IntMarshaller.SizeOf(mediaWidth);
    size += IntMarshaller.SizeOf(mediaHeight);
    size += IntMarshaller.SizeOf(mediaWeight);
    size += StringMarshaller.SizeOf(mediaColor);
    size += IntMarshaller.SizeOf(punchCount);
    size += IntMarshaller.SizeOf(tabInclusive);
    size += IntMarshaller.SizeOf(insert);
    size += IntMarshaller.SizeOf(cycleLength);
    size += IntMarshaller.SizeOf(sheetCount);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 60, mConnectionHandler);

    IntMarshaller.Encode(callStream.Writer, jobId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, submissionTime, mConnectionHandler);
    JobProgressJobStateMarshaller.Encode(callStream.Writer, jobState, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaType, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, mediaWidth, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, mediaHeight, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, mediaWeight, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaColor, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, punchCount, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, tabInclusive, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, insert, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, cycleLength, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, sheetCount, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    // Like every call, the proxy stays reachable through Send and Free here, so no release can
    // overlap this message.
    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 61. The reject-reason enum comes first, followed by the media block in the same field
  /// order as methods 39, 60 and 63.
  /// </summary>
  public void CallbackLogSentryReject(SentryRejectReason rejectReason, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength)
  {
    int size = 9;
    size += SentryRejectReasonMarshaller.SizeOf(rejectReason);
    size += StringMarshaller.SizeOf(mediaName);
    size += StringMarshaller.SizeOf(mediaType);
    size += IntMarshaller.SizeOf(mediaWidth);
    size += IntMarshaller.SizeOf(mediaHeight);
    size += IntMarshaller.SizeOf(mediaWeight);
    size += StringMarshaller.SizeOf(mediaColor);
    size += IntMarshaller.SizeOf(punchCount);
    size += IntMarshaller.SizeOf(tabInclusive);
    size += IntMarshaller.SizeOf(insert);
    size += IntMarshaller.SizeOf(cycleLength);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 61, mConnectionHandler);

    SentryRejectReasonMarshaller.Encode(callStream.Writer, rejectReason, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaType, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, mediaWidth, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, mediaHeight, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, mediaWeight, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaColor, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, punchCount, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, tabInclusive, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, insert, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, cycleLength, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 62. The result enum sits between two strings: mediaFamilyName before it, resultDetails
  /// after it.
  /// </summary>
  public void CallbackLogMediaPackImport(string mediaFamilyName, MediaPackImportMediaPackImportResult result, string resultDetails)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(mediaFamilyName);
    size += MediaPackImportMediaPackImportResultMarshaller.SizeOf(result);
    size += StringMarshaller.SizeOf(resultDetails);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 62, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, mediaFamilyName, mConnectionHandler);
    MediaPackImportMediaPackImportResultMarshaller.Encode(callStream.Writer, result, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, resultDetails, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 63. originalMediaId comes first, then the media block, then parameter, oldValue and
  /// newValue. Method 66 ends with the same three strings in the same order.
  /// </summary>
  public void CallbackLogMediaParameterEdit(string originalMediaId, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength, string parameter, string oldValue, string newValue)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(originalMediaId);
    size += StringMarshaller.SizeOf(mediaName);
    size += StringMarshaller.SizeOf(mediaType);
    size += IntMarshaller.SizeOf(mediaWidth);
    size += IntMarshaller.SizeOf(mediaHeight);
    size += IntMarshaller.SizeOf(mediaWeight);
    size += StringMarshaller.SizeOf(mediaColor);
    size += IntMarshaller.SizeOf(punchCount);
    size += IntMarshaller.SizeOf(tabInclusive);
    size += IntMarshaller.SizeOf(insert);
    size += IntMarshaller.SizeOf(cycleLength);
    size += StringMarshaller.SizeOf(parameter);
    size += StringMarshaller.SizeOf(oldValue);
    size += StringMarshaller.SizeOf(newValue);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 63, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, originalMediaId, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaType, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, mediaWidth, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, mediaHeight, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, mediaWeight, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mediaColor, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, punchCount, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, tabInclusive, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, insert, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, cycleLength, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, parameter, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, oldValue, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, newValue, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 64: two ints giving a start and end in seconds, 9 + 4 + 4 = 17 bytes. The proxy does
  /// not check that the end comes after the start.
  /// </summary>
  public void CallbackLogEngineCalibration(int startDatetimeInSeconds, int endDatetimeInSeconds)
  {
    int size = 9;
    size += IntMarshaller.SizeOf(startDatetimeInSeconds);
    size += IntMarshaller.SizeOf(endDatetimeInSeconds);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 64, mConnectionHandler);

    IntMarshaller.Encode(callStream.Writer, startDatetimeInSeconds, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, endDatetimeInSeconds, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 65 has exactly the same payload layout as method 64. Only the method number written in
  /// the header tells the stub which call it is.
  /// </summary>
  public void CallbackLogMediaFamilyCalibration(int startDatetimeInSeconds, int endDatetimeInSeconds)
  {
    int size = 9;
    size += IntMarshaller.SizeOf(startDatetimeInSeconds);
    size += IntMarshaller.SizeOf(endDatetimeInSeconds);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 65, mConnectionHandler);

    IntMarshaller.Encode(callStream.Writer, startDatetimeInSeconds, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, endDatetimeInSeconds, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 66: five strings, with the family and mpm names first and the edited parameter with its
  /// old and new values after them.
  /// </summary>
  public void CallbackLogMpmParameterEdit(string mediaFamilyName, string mpmName, string parameter, string oldValue, string newValue)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(mediaFamilyName);
    size += StringMarshaller.SizeOf(mpmName);
    size += StringMarshaller.SizeOf(parameter);
    size += StringMarshaller.SizeOf(oldValue);
    size += StringMarshaller.SizeOf(newValue);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 66, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, mediaFamilyName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, mpmName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, parameter, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, oldValue, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, newValue, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 67. The old and new ranges travel as strings, so the proxy has no range format or
  /// ordering rule to enforce.
  /// </summary>
  public void CallbackLogTunableRangeEdit(string mediaFamilyName, string parameter, string oldRange, string newRange)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(mediaFamilyName);
    size += StringMarshaller.SizeOf(parameter);
    size += StringMarshaller.SizeOf(oldRange);
    size += StringMarshaller.SizeOf(newRange);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 67, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, mediaFamilyName, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, parameter, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, oldRange, mConnectionHandler);
    StringMarshaller.Encode(callStream.Writer, newRange, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Method 68, the highest method number used here. The stub id, module byte and this number are
  /// the only things telling the remote side what the call is.
  /// </summary>
  public void CallbackLogRipVendorId(string ripVendorId)
  {
    int size = 9;
    size += StringMarshaller.SizeOf(ripVendorId);
    ByteStream callStream = mConnectionHandler.Allocate(size);

    IntMarshaller.Encode(callStream.Writer, StubId, mConnectionHandler);
    ByteMarshaller.Encode(callStream.Writer, mModuleId, mConnectionHandler);
    IntMarshaller.Encode(callStream.Writer, 68, mConnectionHandler);

    StringMarshaller.Encode(callStream.Writer, ripVendorId, mConnectionHandler);

    // Send buffer and retrieve result.
    ByteStream retStream = mConnectionHandler.Send(callStream, true);

    mConnectionHandler.Free(retStream);

    // Holds the proxy alive until the reply is freed, the same guard against a concurrent
    // finalizer release that ends every other call method.
    GC.KeepAlive(this);
  }
  // End of MODULE FlogCallbackProxy

	}
}
