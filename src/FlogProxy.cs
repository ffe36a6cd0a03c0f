/*
 * Forwards each IFlog call to a remote stub through a shared ConnectionHandler. Each call sizes a
 * buffer and writes a header of stub id, module id byte and method number. It then writes its
 * arguments in parameter order, hands the buffer to Send and frees the reply without reading it.
 * The module id is looked up once by name in the constructor, and the stub id and module id
 * together address every message, the release message included. Method number 1 is the release
 * message; numbers 2 to 35 follow the logging and callback methods in declaration order. The
 * reference count gathered by IncreaseReferenceCount goes out in that single release message, sent
 * by ReleaseReferences or, if never called, by the finalizer, which then drops the proxy from the
 * handler.
 */
namespace Ixvera.IFace.Flogi {
	using System;
	using Ixvera.Proglibs.Ipc2;

	// Proxy.
	internal class FlogProxy : IFlog, IProxy {
		/// <summary>
		/// Set only by the constructor; it is written first in every message and is the key handed
		/// to RemoveProxy when the proxy is released.
		/// </summary>
		public int StubId { get; private set; }
		/// <summary>
		/// Starts at 1 for the reference this proxy is created with, grows through
		/// IncreaseReferenceCount and is sent as a whole in the release message, so the count is
		/// returned in one exchange instead of one message per reference.
		/// </summary>
		private int mReferenceCount = 1;
		/// <summary>
		/// Set at the very start of ReleaseReferences; only the finalizer reads it, so an explicit
		/// release keeps the finalizer from sending a second release message for the same stub.
		/// </summary>
		private bool mDisposed;
		/// <summary>
		/// The channel that allocates buffers, sends them, frees replies and keeps the proxy
		/// registry that ReleaseReferences removes this proxy from.
		/// </summary>
		private ConnectionHandler mConnectionHandler;
		/// <summary>
		/// Used only by RegisterCallback, which passes it to FlogCallbackMarshaller.Encode along
		/// with the callback; every other call ignores it.
		/// </summary>
		private readonly IInterfaceBrokers mBrokers;
		/// <summary>
		/// Byte id that the handler maps from the name "flogi"; it is the second header field of
		/// every message, between the stub id and the method number.
		/// </summary>
		private byte mModuleId;

		/// <summary>
		/// Stores the stub id, handler and brokers, then resolves the module id once so that no
		/// later call has to look it up by name; the handler must already be usable here because
		/// GetModuleId is called on it at once.
		/// </summary>
		internal FlogProxy(int stubId, ConnectionHandler connectionHandler, IInterfaceBrokers brokers) {
			StubId = stubId;
			mConnectionHandler = connectionHandler;
			mBrokers = brokers;
			// The name lookup happens once per proxy; if the handler cannot resolve "flogi", the
			// constructor fails before any message is sent.
			mModuleId = mConnectionHandler.GetModuleId("flogi");
		}

		/// <summary>
		/// Runs only if the proxy is collected while mDisposed is still false, which is why every
		/// sending method ends with GC.KeepAlive(this) to keep the finalizer from starting in the
		/// middle of a call.
		/// </summary>
		~FlogProxy() {
			// ReleaseReferences may send over the connection and may throw, so everything it
			// raises is caught here rather than escaping the finalizer thread.
			try {
				// After an explicit ReleaseReferences the flag is already true, so the release
				// message is not sent again from the finalizer.
				if(!mDisposed) {
					ReleaseReferences();
				}
			} catch(Exception) {
				// We are destructing and are not allowed to throw an exception.
			}
		}

		/// <summary>
		/// Hands back every reference this proxy holds in one message (method number 1, carrying
		/// the current count) and then unregisters the proxy from the handler. It is called either
		/// directly by the owner or from the finalizer.
		/// </summary>
		public void ReleaseReferences() {
			// The flag is set before any I/O, so even if Send throws below, the finalizer will not
			// try the release a second time.
			mDisposed = true;
			// When the connection is down the release message is skipped, but the proxy is still
			// removed from the handler below.
			if(mConnectionHandler.IsConnected) {
				// 13 is the 9-byte header used by the other calls plus one int for the reference
				// count; if the header layout or int encoding changes size, this constant has to
				// change with it.
				ByteStream sendBytes = mConnectionHandler.Allocate(13);
				IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
				ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
				// Method number 1 is reserved for release; the IFlog calls use 2 to 35.
				IntMarshaller.Encode(sendBytes.Writer, 1, mConnectionHandler);
				// The whole count goes out at once; with two extra IncreaseReferenceCount calls
				// this writes 3.
				IntMarshaller.Encode(sendBytes.Writer, mReferenceCount, mConnectionHandler);
				// The reply is only freed, never read; as in every call here, true is passed to
				// Send.
				ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
				mConnectionHandler.Free(receiveBytes);
			}
			// Runs whether or not the message was sent, so after this call the handler no longer
			// tracks this stub id.
			mConnectionHandler.RemoveProxy(StubId);
		}

		/// <summary>
		/// The lock serializes increments when several threads take references through the same
		/// proxy; the new total is only sent when ReleaseReferences runs.
		/// </summary>
		public void IncreaseReferenceCount() {
			lock (this) {
				mReferenceCount++;
			}
		}

		/// <summary>
		/// Returns the same handler instance the proxy was built with, so callers share its
		/// connection and its proxy registry.
		/// </summary>
		public ConnectionHandler GetConnectionHandler() {
			return mConnectionHandler;
		}



		/// <summary>
		/// Method number 2. Writes the job file name, five ints, the cei request id and then two
		/// more strings; the SizeOf list and the Encode list must keep exactly the same order and
		/// types, because the buffer is sized from the first list and filled by the second.
		/// </summary>
		public void LogSheetInfo(string jobFileName, int jobId, int jobCount, int sheetInJobCount, int copyCount, int sheetInCopyCount, int ceiRequestId, string ceiSessionId, string ceiRequestStatus) {
			// 9 covers the header written first: stub id, module id byte and method number. Seven
			// ints and three strings follow, so the total is 9 plus seven IntMarshaller sizes plus
			// three StringMarshaller sizes; with 4-byte ints, as the 13-byte release buffer
			// implies, the ints add 28.
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(jobFileName);
			payloadSizeInBytes += IntMarshaller.SizeOf(jobId);
			payloadSizeInBytes += IntMarshaller.SizeOf(jobCount);
			payloadSizeInBytes += IntMarshaller.SizeOf(sheetInJobCount);
			payloadSizeInBytes += IntMarshaller.SizeOf(copyCount);
			payloadSizeInBytes += IntMarshaller.SizeOf(sheetInCopyCount);
			payloadSizeInBytes += IntMarshaller.SizeOf(ceiRequestId);
			payloadSizeInBytes += StringMarshaller.SizeOf(ceiSessionId);
			payloadSizeInBytes += StringMarshaller.SizeOf(ceiRequestStatus);

			// The buffer is allocated at the size just computed, so adding a field to the Encode
			// list without adding its SizeOf term makes the written data larger than the
			// allocation.
			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			// Header fields come first and in this order: stub id, module id, method number; the
			// arguments follow in parameter order.
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 2, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, jobFileName, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobCount, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, sheetInJobCount, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, copyCount, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, sheetInCopyCount, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, ceiRequestId, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, ceiSessionId, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, ceiRequestStatus, mConnectionHandler);
			// The reply stream is returned by Send and freed at once unread, so this call returns
			// nothing to its caller, and any failure surfaces only as an exception from Send.
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			// Keeps the proxy reachable until the send has returned; otherwise the finalizer could
			// run ReleaseReferences and remove the stub while this call is still using it.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 3. The two enum values are sized and written by their own marshallers,
		/// then the three test strings follow in parameter order.
		/// </summary>
		public void LogServiceAction(ServiceActionActionType action, ServiceActionActionState state, string testMri, string testName, string testType) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += ServiceActionActionTypeMarshaller.SizeOf(action);
			payloadSizeInBytes += ServiceActionActionStateMarshaller.SizeOf(state);
			payloadSizeInBytes += StringMarshaller.SizeOf(testMri);
			payloadSizeInBytes += StringMarshaller.SizeOf(testName);
			payloadSizeInBytes += StringMarshaller.SizeOf(testType);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 3, mConnectionHandler);
			ServiceActionActionTypeMarshaller.Encode(sendBytes.Writer, action, mConnectionHandler);
			ServiceActionActionStateMarshaller.Encode(sendBytes.Writer, state, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, testMri, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, testName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, testType, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 4, the widest string payload here: six strings (the date and counter are
		/// passed as strings, not numbers), the media-info int, then the media block of name, type,
		/// width, height, weight, color, punch count, tab inclusive, insert and cycle length.
		/// LogJobProgress, LogSentryReject and LogMediaParameterEdit write that same media block in
		/// the same order.
		/// </summary>
		public void LogError(string errorCode, string mri, string type, string errorDetails, string dateTimeOfOccurrence, string counter, int jobMediaInfoAvailable, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength) {
			// Header plus ten strings and seven ints; for example, with 4-byte ints the ints alone
			// add 28, so the buffer is 37 bytes plus the ten string sizes.
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(errorCode);
			payloadSizeInBytes += StringMarshaller.SizeOf(mri);
			payloadSizeInBytes += StringMarshaller.SizeOf(type);
			payloadSizeInBytes += StringMarshaller.SizeOf(errorDetails);
			payloadSizeInBytes += StringMarshaller.SizeOf(dateTimeOfOccurrence);
			payloadSizeInBytes += StringMarshaller.SizeOf(counter);
			payloadSizeInBytes += IntMarshaller.SizeOf(jobMediaInfoAvailable);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaName);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaType);
			payloadSizeInBytes += IntMarshaller.SizeOf(mediaWidth);
			payloadSizeInBytes += IntMarshaller.SizeOf(mediaHeight);
			payloadSizeInBytes += IntMarshaller.SizeOf(mediaWeight);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaColor);
			payloadSizeInBytes += IntMarshaller.SizeOf(punchCount);
			payloadSizeInBytes += IntMarshaller.SizeOf(tabInclusive);
			payloadSizeInBytes += IntMarshaller.SizeOf(insert);
			payloadSizeInBytes += IntMarshaller.SizeOf(cycleLength);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 4, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, errorCode, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mri, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, type, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, errorDetails, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, dateTimeOfOccurrence, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, counter, mConnectionHandler);
			// jobMediaInfoAvailable is written as a plain int between the error strings and the
			// media block; the media fields after it are written whatever its value.
			IntMarshaller.Encode(sendBytes.Writer, jobMediaInfoAvailable, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaType, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, mediaWidth, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, mediaHeight, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, mediaWeight, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaColor, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, punchCount, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, tabInclusive, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, insert, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, cycleLength, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 5; the smallest payload type here, a single alert light state written by
		/// its own marshaller after the header.
		/// </summary>
		public void LogAlertLight(AlertLightState alertLightState) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += AlertLightStateMarshaller.SizeOf(alertLightState);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 5, mConnectionHandler);
			AlertLightStateMarshaller.Encode(sendBytes.Writer, alertLightState, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 6; one string after the header, holding the configuration changes as the
		/// caller formatted them.
		/// </summary>
		public void LogScalableRipChangeOfConfiguration(string changes) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(changes);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 6, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, changes, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 7. jobSize is the only long in this class and goes through LongMarshaller,
		/// so its size term differs from the int terms around it; the two enum values use their own
		/// marshallers, and the size is a string, not numbers.
		/// </summary>
		public void LogRipPerformance(int jobId, int jobInputId, RipPerformanceRipType ripType, long jobSize, int spoolTime, RipPerformanceEmulationType emulationType, int pages, string size, int resolutionX, int resolutionY, int totalTime, int ripTime, int perceivedRipTime, int normalizedRipTime) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += IntMarshaller.SizeOf(jobId);
			payloadSizeInBytes += IntMarshaller.SizeOf(jobInputId);
			payloadSizeInBytes += RipPerformanceRipTypeMarshaller.SizeOf(ripType);
			// LongMarshaller.SizeOf must match LongMarshaller.Encode below; using the int
			// marshaller on either side would misalign every field after it.
			payloadSizeInBytes += LongMarshaller.SizeOf(jobSize);
			payloadSizeInBytes += IntMarshaller.SizeOf(spoolTime);
			payloadSizeInBytes += RipPerformanceEmulationTypeMarshaller.SizeOf(emulationType);
			payloadSizeInBytes += IntMarshaller.SizeOf(pages);
			payloadSizeInBytes += StringMarshaller.SizeOf(size);
			payloadSizeInBytes += IntMarshaller.SizeOf(resolutionX);
			payloadSizeInBytes += IntMarshaller.SizeOf(resolutionY);
			payloadSizeInBytes += IntMarshaller.SizeOf(totalTime);
			payloadSizeInBytes += IntMarshaller.SizeOf(ripTime);
			payloadSizeInBytes += IntMarshaller.SizeOf(perceivedRipTime);
			payloadSizeInBytes += IntMarshaller.SizeOf(normalizedRipTime);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 7, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobInputId, mConnectionHandler);
			RipPerformanceRipTypeMarshaller.Encode(sendBytes.Writer, ripType, mConnectionHandler);
			LongMarshaller.Encode(sendBytes.Writer, jobSize, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, spoolTime, mConnectionHandler);
			RipPerformanceEmulationTypeMarshaller.Encode(sendBytes.Writer, emulationType, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, pages, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, size, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, resolutionX, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, resolutionY, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, totalTime, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, ripTime, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, perceivedRipTime, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, normalizedRipTime, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 8; seven ints in parameter order after the header, so with 4-byte ints the
		/// buffer is 9 + 28 = 37 bytes.
		/// </summary>
		public void LogVdpDeliversetsPerRecord(int bundleId, int jobInputId, int maxDeliversetsPerRecord, int pagesPerRecord, int minPagesPerRecord, int maxPagesPerRecord, int copies) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += IntMarshaller.SizeOf(bundleId);
			payloadSizeInBytes += IntMarshaller.SizeOf(jobInputId);
			payloadSizeInBytes += IntMarshaller.SizeOf(maxDeliversetsPerRecord);
			payloadSizeInBytes += IntMarshaller.SizeOf(pagesPerRecord);
			payloadSizeInBytes += IntMarshaller.SizeOf(minPagesPerRecord);
			payloadSizeInBytes += IntMarshaller.SizeOf(maxPagesPerRecord);
			payloadSizeInBytes += IntMarshaller.SizeOf(copies);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 8, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, bundleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobInputId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, maxDeliversetsPerRecord, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, pagesPerRecord, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, minPagesPerRecord, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, maxPagesPerRecord, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, copies, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 9; eleven ints after the header, with the three ids first, then the
		/// calculated and real times and then the switch counts, so with 4-byte ints the buffer is
		/// 9 + 44 = 53 bytes.
		/// </summary>
		public void LogJobScheduler(int jobId, int bundleId, int jobInputId, int calculatedTime, int realTime, int nrOfImages, int nrOfPlexitySwitches, int nrOfSizeSwitches, int nrOfColorSwitches, int nrOfTemperatureSwitches, int nrOfPrcSpdSwitches) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += IntMarshaller.SizeOf(jobId);
			payloadSizeInBytes += IntMarshaller.SizeOf(bundleId);
			payloadSizeInBytes += IntMarshaller.SizeOf(jobInputId);
			payloadSizeInBytes += IntMarshaller.SizeOf(calculatedTime);
			payloadSizeInBytes += IntMarshaller.SizeOf(realTime);
			payloadSizeInBytes += IntMarshaller.SizeOf(nrOfImages);
			payloadSizeInBytes += IntMarshaller.SizeOf(nrOfPlexitySwitches);
			payloadSizeInBytes += IntMarshaller.SizeOf(nrOfSizeSwitches);
			payloadSizeInBytes += IntMarshaller.SizeOf(nrOfColorSwitches);
			payloadSizeInBytes += IntMarshaller.SizeOf(nrOfTemperatureSwitches);
			payloadSizeInBytes += IntMarshaller.SizeOf(nrOfPrcSpdSwitches);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 9, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, bundleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobInputId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, calculatedTime, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, realTime, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, nrOfImages, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, nrOfPlexitySwitches, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, nrOfSizeSwitches, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, nrOfColorSwitches, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, nrOfTemperatureSwitches, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, nrOfPrcSpdSwitches, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 10; the same opening shape as LogRipPerformance (job id, input id,
		/// emulation type, pages, size string, resolutions) but with its own emulation enum and
		/// marshaller and only a total time at the end.
		/// </summary>
		public void LogTpPerformance(int jobId, int jobInputId, TpPerformanceTpEmulationType emulationType, int pages, string size, int resolutionX, int resolutionY, int totalTime) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += IntMarshaller.SizeOf(jobId);
			payloadSizeInBytes += IntMarshaller.SizeOf(jobInputId);
			payloadSizeInBytes += TpPerformanceTpEmulationTypeMarshaller.SizeOf(emulationType);
			payloadSizeInBytes += IntMarshaller.SizeOf(pages);
			payloadSizeInBytes += StringMarshaller.SizeOf(size);
			payloadSizeInBytes += IntMarshaller.SizeOf(resolutionX);
			payloadSizeInBytes += IntMarshaller.SizeOf(resolutionY);
			payloadSizeInBytes += IntMarshaller.SizeOf(totalTime);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 10, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobInputId, mConnectionHandler);
			TpPerformanceTpEmulationTypeMarshaller.Encode(sendBytes.Writer, emulationType, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, pages, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, size, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, resolutionX, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, resolutionY, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, totalTime, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 11; two strings, five ints and a closing language string, written in
		/// parameter order.
		/// </summary>
		public void LogRuiConnection(string agent, string platform, int viewportWidth, int viewportHeight, int screenWidth, int screenHeight, int nrOfConnectedPrinters, string language) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(agent);
			payloadSizeInBytes += StringMarshaller.SizeOf(platform);
			payloadSizeInBytes += IntMarshaller.SizeOf(viewportWidth);
			payloadSizeInBytes += IntMarshaller.SizeOf(viewportHeight);
			payloadSizeInBytes += IntMarshaller.SizeOf(screenWidth);
			payloadSizeInBytes += IntMarshaller.SizeOf(screenHeight);
			payloadSizeInBytes += IntMarshaller.SizeOf(nrOfConnectedPrinters);
			payloadSizeInBytes += StringMarshaller.SizeOf(language);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 11, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, agent, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, platform, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, viewportWidth, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, viewportHeight, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, screenWidth, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, screenHeight, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, nrOfConnectedPrinters, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, language, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 12; only the host string follows the header.
		/// </summary>
		public void LogRuiForwardJob(string host) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(host);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 12, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, host, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 13; isAdvanced and generateTicket are strings, not bools, and are written
		/// verbatim by StringMarshaller, so whatever text the caller passes is what the message
		/// carries.
		/// </summary>
		public void LogRuiSubmitJob(string isAdvanced, int printerId, int nofCopies, string queueName, string jobName, string awfName, string generateTicket) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(isAdvanced);
			payloadSizeInBytes += IntMarshaller.SizeOf(printerId);
			payloadSizeInBytes += IntMarshaller.SizeOf(nofCopies);
			payloadSizeInBytes += StringMarshaller.SizeOf(queueName);
			payloadSizeInBytes += StringMarshaller.SizeOf(jobName);
			payloadSizeInBytes += StringMarshaller.SizeOf(awfName);
			payloadSizeInBytes += StringMarshaller.SizeOf(generateTicket);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 13, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, isAdvanced, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, printerId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, nofCopies, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, queueName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, jobName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, awfName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, generateTicket, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 14; an int, a string, an int and a string, in that order.
		/// </summary>
		public void LogRuiDragAndDrop(int numberOfFiles, string fileName, int printerId, string queueName) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += IntMarshaller.SizeOf(numberOfFiles);
			payloadSizeInBytes += StringMarshaller.SizeOf(fileName);
			payloadSizeInBytes += IntMarshaller.SizeOf(printerId);
			payloadSizeInBytes += StringMarshaller.SizeOf(queueName);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 14, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, numberOfFiles, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, fileName, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, printerId, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, queueName, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 15; hasError is passed as a string and encoded verbatim, like the
		/// flag-like strings of LogRuiSubmitJob.
		/// </summary>
		public void LogPpmlJobCreator(string creatorName, string hasError) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(creatorName);
			payloadSizeInBytes += StringMarshaller.SizeOf(hasError);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 15, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, creatorName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, hasError, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 16, the largest argument list here. Ints and strings are mixed with enum
		/// values from the Printqualitysettings namespace, each sized and written by its own
		/// marshaller. RenderingIntent and OverruleEmbeddedProfileIntent appear twice, first for
		/// the RGB input settings and then for CMYK, so swapping those pairs would still compile
		/// but send the values in the wrong slots.
		/// </summary>
		public void LogDpColorSettings(int jobRipId, int jobReceptionId, int JobInputId, string jobName, int pageNumber, string mediaFamily, string mediaPrintMode, string outputProfile, string simulationProfile, DpColorSettingsPaperSimulation paperSimulation, string deviceRgbInputProfile, Ixvera.IFace.Printqualitysettings.RenderingIntent deviceRgbRenderIntent, Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntent overruleRgbProfile, string deviceCmykInputProfile, Ixvera.IFace.Printqualitysettings.RenderingIntent deviceCmykRenderIntent, Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntent overruleCmykProfile, string spotColorMatching, string blackAndWhite, string blackPreservation, string cmykSaturationIntentIccCompliant, string pdfOverprintSimulation, string pdfxOutputIntent, Ixvera.IFace.Printqualitysettings.ForceBlackOverprint forceBlackOverprint, string imageSmoothing, Ixvera.IFace.Printqualitysettings.ImageMoireReduction imageMoireReduction, Ixvera.IFace.Printqualitysettings.BlackpointCompensation blackPointCompensation) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += IntMarshaller.SizeOf(jobRipId);
			payloadSizeInBytes += IntMarshaller.SizeOf(jobReceptionId);
			payloadSizeInBytes += IntMarshaller.SizeOf(JobInputId);
			payloadSizeInBytes += StringMarshaller.SizeOf(jobName);
			payloadSizeInBytes += IntMarshaller.SizeOf(pageNumber);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaFamily);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaPrintMode);
			payloadSizeInBytes += StringMarshaller.SizeOf(outputProfile);
			payloadSizeInBytes += StringMarshaller.SizeOf(simulationProfile);
			payloadSizeInBytes += DpColorSettingsPaperSimulationMarshaller.SizeOf(paperSimulation);
			payloadSizeInBytes += StringMarshaller.SizeOf(deviceRgbInputProfile);
			// Fully qualified marshallers come from the Printqualitysettings namespace; each
			// enum's SizeOf here has to pair with the matching Encode further down in the same
			// position.
			payloadSizeInBytes += Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.SizeOf(deviceRgbRenderIntent);
			payloadSizeInBytes += Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntentMarshaller.SizeOf(overruleRgbProfile);
			payloadSizeInBytes += StringMarshaller.SizeOf(deviceCmykInputProfile);
			payloadSizeInBytes += Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.SizeOf(deviceCmykRenderIntent);
			payloadSizeInBytes += Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntentMarshaller.SizeOf(overruleCmykProfile);
			payloadSizeInBytes += StringMarshaller.SizeOf(spotColorMatching);
			payloadSizeInBytes += StringMarshaller.SizeOf(blackAndWhite);
			payloadSizeInBytes += StringMarshaller.SizeOf(blackPreservation);
			payloadSizeInBytes += StringMarshaller.SizeOf(cmykSaturationIntentIccCompliant);
			payloadSizeInBytes += StringMarshaller.SizeOf(pdfOverprintSimulation);
			payloadSizeInBytes += StringMarshaller.SizeOf(pdfxOutputIntent);
			payloadSizeInBytes += Ixvera.IFace.Printqualitysettings.ForceBlackOverprintMarshaller.SizeOf(forceBlackOverprint);
			payloadSizeInBytes += StringMarshaller.SizeOf(imageSmoothing);
			payloadSizeInBytes += Ixvera.IFace.Printqualitysettings.ImageMoireReductionMarshaller.SizeOf(imageMoireReduction);
			payloadSizeInBytes += Ixvera.IFace.Printqualitysettings.BlackpointCompensationMarshaller.SizeOf(blackPointCompensation);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 16, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobRipId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobReceptionId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, JobInputId, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, jobName, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, pageNumber, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaFamily, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaPrintMode, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, outputProfile, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, simulationProfile, mConnectionHandler);
			DpColorSettingsPaperSimulationMarshaller.Encode(sendBytes.Writer, paperSimulation, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, deviceRgbInputProfile, mConnectionHandler);
			Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.Encode(sendBytes.Writer, deviceRgbRenderIntent, mConnectionHandler);
			Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntentMarshaller.Encode(sendBytes.Writer, overruleRgbProfile, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, deviceCmykInputProfile, mConnectionHandler);
			Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.Encode(sendBytes.Writer, deviceCmykRenderIntent, mConnectionHandler);
			Ixvera.IFace.Printqualitysettings.OverruleEmbeddedProfileIntentMarshaller.Encode(sendBytes.Writer, overruleCmykProfile, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, spotColorMatching, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, blackAndWhite, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, blackPreservation, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, cmykSaturationIntentIccCompliant, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, pdfOverprintSimulation, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, pdfxOutputIntent, mConnectionHandler);
			Ixvera.IFace.Printqualitysettings.ForceBlackOverprintMarshaller.Encode(sendBytes.Writer, forceBlackOverprint, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, imageSmoothing, mConnectionHandler);
			Ixvera.IFace.Printqualitysettings.ImageMoireReductionMarshaller.Encode(sendBytes.Writer, imageMoireReduction, mConnectionHandler);
			Ixvera.IFace.Printqualitysettings.BlackpointCompensationMarshaller.Encode(sendBytes.Writer, blackPointCompensation, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 17; the same opening as LogDpColorSettings but with a setup name after the
		/// job name, a single default rendering intent instead of separate RGB and CMYK ones, and
		/// the micr mode string as the final field.
		/// </summary>
		public void LogTpColorSettings(int jobRipId, int jobReceptionId, int jobInputId, string jobName, string setupName, int pageNumber, string mediaFamily, string mediaPrintMode, string outputProfile, string simulationProfile, TpColorSettingsPaperSimulation paperSimulation, string defaultRgbInputProfile, string defaultCmykInputProfile, Ixvera.IFace.Printqualitysettings.RenderingIntent defaultRenderIntent, string blackAndWhite, string ignoreTonerTransferCurve, string ignoreEmbeddedOutputProfile, string blackPreservation, string pdfAllToBlack, string pdfOverprintSimulation, Ixvera.IFace.Printqualitysettings.BlackpointCompensation blackPointCompensation, string micrMode) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += IntMarshaller.SizeOf(jobRipId);
			payloadSizeInBytes += IntMarshaller.SizeOf(jobReceptionId);
			payloadSizeInBytes += IntMarshaller.SizeOf(jobInputId);
			payloadSizeInBytes += StringMarshaller.SizeOf(jobName);
			payloadSizeInBytes += StringMarshaller.SizeOf(setupName);
			payloadSizeInBytes += IntMarshaller.SizeOf(pageNumber);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaFamily);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaPrintMode);
			payloadSizeInBytes += StringMarshaller.SizeOf(outputProfile);
			payloadSizeInBytes += StringMarshaller.SizeOf(simulationProfile);
			payloadSizeInBytes += TpColorSettingsPaperSimulationMarshaller.SizeOf(paperSimulation);
			payloadSizeInBytes += StringMarshaller.SizeOf(defaultRgbInputProfile);
			payloadSizeInBytes += StringMarshaller.SizeOf(defaultCmykInputProfile);
			payloadSizeInBytes += Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.SizeOf(defaultRenderIntent);
			payloadSizeInBytes += StringMarshaller.SizeOf(blackAndWhite);
			payloadSizeInBytes += StringMarshaller.SizeOf(ignoreTonerTransferCurve);
			payloadSizeInBytes += StringMarshaller.SizeOf(ignoreEmbeddedOutputProfile);
			payloadSizeInBytes += StringMarshaller.SizeOf(blackPreservation);
			payloadSizeInBytes += StringMarshaller.SizeOf(pdfAllToBlack);
			payloadSizeInBytes += StringMarshaller.SizeOf(pdfOverprintSimulation);
			payloadSizeInBytes += Ixvera.IFace.Printqualitysettings.BlackpointCompensationMarshaller.SizeOf(blackPointCompensation);
			payloadSizeInBytes += StringMarshaller.SizeOf(micrMode);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 17, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobRipId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobReceptionId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobInputId, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, jobName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, setupName, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, pageNumber, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaFamily, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaPrintMode, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, outputProfile, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, simulationProfile, mConnectionHandler);
			TpColorSettingsPaperSimulationMarshaller.Encode(sendBytes.Writer, paperSimulation, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, defaultRgbInputProfile, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, defaultCmykInputProfile, mConnectionHandler);
			Ixvera.IFace.Printqualitysettings.RenderingIntentMarshaller.Encode(sendBytes.Writer, defaultRenderIntent, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, blackAndWhite, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, ignoreTonerTransferCurve, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, ignoreEmbeddedOutputProfile, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, blackPreservation, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, pdfAllToBlack, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, pdfOverprintSimulation, mConnectionHandler);
			Ixvera.IFace.Printqualitysettings.BlackpointCompensationMarshaller.Encode(sendBytes.Writer, blackPointCompensation, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, micrMode, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 18; the enabled state is sent as an int, unlike the flag strings of other
		/// calls.
		/// </summary>
		public void LogJmfEnabled(int enabled) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += IntMarshaller.SizeOf(enabled);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 18, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, enabled, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 19; sender id, agent name and agent version strings, the same three that
		/// open LogJmfKnownDevices.
		/// </summary>
		public void LogJmfSubmitJob(string senderId, string agentName, string agentVersion) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(senderId);
			payloadSizeInBytes += StringMarshaller.SizeOf(agentName);
			payloadSizeInBytes += StringMarshaller.SizeOf(agentVersion);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 19, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, senderId, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, agentName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, agentVersion, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 20; the three strings of LogJmfSubmitJob followed by the JMF version
		/// string.
		/// </summary>
		public void LogJmfKnownDevices(string senderId, string agentName, string agentVersion, string jmfVersion) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(senderId);
			payloadSizeInBytes += StringMarshaller.SizeOf(agentName);
			payloadSizeInBytes += StringMarshaller.SizeOf(agentVersion);
			payloadSizeInBytes += StringMarshaller.SizeOf(jmfVersion);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 20, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, senderId, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, agentName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, agentVersion, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, jmfVersion, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 21; eighteen strings: media family and print mode, four front and four
		/// back measurement stripes, then front and back values for cyan, magenta, yellow and
		/// black. All are sent as text exactly as passed.
		/// </summary>
		public void LogMediaColorCalibration(string mediaFamily, string mediaPrintMode, string frontMeasurementsStripe1, string frontMeasurementsStripe2, string frontMeasurementsStripe3, string frontMeasurementsStripe4, string backMeasurementsStripe1, string backMeasurementsStripe2, string backMeasurementsStripe3, string backMeasurementsStripe4, string frontDtwCyan, string frontDtwMagenta, string frontDtwYellow, string frontDtwBlack, string backDtwCyan, string backDtwMagenta, string backDtwYellow, string backDtwBlack) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaFamily);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaPrintMode);
			payloadSizeInBytes += StringMarshaller.SizeOf(frontMeasurementsStripe1);
			payloadSizeInBytes += StringMarshaller.SizeOf(frontMeasurementsStripe2);
			payloadSizeInBytes += StringMarshaller.SizeOf(frontMeasurementsStripe3);
			payloadSizeInBytes += StringMarshaller.SizeOf(frontMeasurementsStripe4);
			payloadSizeInBytes += StringMarshaller.SizeOf(backMeasurementsStripe1);
			payloadSizeInBytes += StringMarshaller.SizeOf(backMeasurementsStripe2);
			payloadSizeInBytes += StringMarshaller.SizeOf(backMeasurementsStripe3);
			payloadSizeInBytes += StringMarshaller.SizeOf(backMeasurementsStripe4);
			payloadSizeInBytes += StringMarshaller.SizeOf(frontDtwCyan);
			payloadSizeInBytes += StringMarshaller.SizeOf(frontDtwMagenta);
			payloadSizeInBytes += StringMarshaller.SizeOf(frontDtwYellow);
			payloadSizeInBytes += StringMarshaller.SizeOf(frontDtwBlack);
			payloadSizeInBytes += StringMarshaller.SizeOf(backDtwCyan);
			payloadSizeInBytes += StringMarshaller.SizeOf(backDtwMagenta);
			payloadSizeInBytes += StringMarshaller.SizeOf(backDtwYellow);
			payloadSizeInBytes += StringMarshaller.SizeOf(backDtwBlack);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 21, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaFamily, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaPrintMode, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, frontMeasurementsStripe1, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, frontMeasurementsStripe2, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, frontMeasurementsStripe3, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, frontMeasurementsStripe4, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, backMeasurementsStripe1, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, backMeasurementsStripe2, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, backMeasurementsStripe3, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, backMeasurementsStripe4, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, frontDtwCyan, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, frontDtwMagenta, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, frontDtwYellow, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, frontDtwBlack, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, backDtwCyan, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, backDtwMagenta, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, backDtwYellow, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, backDtwBlack, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 22; the main state and its reason, each through its own enum marshaller.
		/// </summary>
		public void LogSystemState(SystemStateMainState systemState, SystemStateStateReason systemReason) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += SystemStateMainStateMarshaller.SizeOf(systemState);
			payloadSizeInBytes += SystemStateStateReasonMarshaller.SizeOf(systemReason);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 22, mConnectionHandler);
			SystemStateMainStateMarshaller.Encode(sendBytes.Writer, systemState, mConnectionHandler);
			SystemStateStateReasonMarshaller.Encode(sendBytes.Writer, systemReason, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 23; a single system mode enum value after the header.
		/// </summary>
		public void LogSystemMode(SystemModeSystemModeType systemMode) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += SystemModeSystemModeTypeMarshaller.SizeOf(systemMode);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 23, mConnectionHandler);
			SystemModeSystemModeTypeMarshaller.Encode(sendBytes.Writer, systemMode, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 24; the counter id enum followed by its value as an int.
		/// </summary>
		public void LogCounterInfo(CounterInfoBillingCounterId counterId, int counterIdValue) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += CounterInfoBillingCounterIdMarshaller.SizeOf(counterId);
			payloadSizeInBytes += IntMarshaller.SizeOf(counterIdValue);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 24, mConnectionHandler);
			CounterInfoBillingCounterIdMarshaller.Encode(sendBytes.Writer, counterId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, counterIdValue, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 25; job id, submission time as an int, job state enum, then the shared
		/// media block and a final sheet count.
		/// </summary>
		public void LogJobProgress(int jobId, int submissionTime, JobProgressJobState jobState, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength, int sheetCount) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += IntMarshaller.SizeOf(jobId);
			payloadSizeInBytes += IntMarshaller.SizeOf(submissionTime);
			payloadSizeInBytes += JobProgressJobStateMarshaller.SizeOf(jobState);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaName);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaType);
			payloadSizeInBytes += IntMarshaller.SizeOf(mediaWidth);
			payloadSizeInBytes += IntMarshaller.SizeOf(mediaHeight);
			payloadSizeInBytes += IntMarshaller.SizeOf(mediaWeight);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaColor);
			payloadSizeInBytes += IntMarshaller.SizeOf(punchCount);
			payloadSizeInBytes += IntMarshaller.SizeOf(tabInclusive);
			payloadSizeInBytes += IntMarshaller.SizeOf(insert);
			payloadSizeInBytes += IntMarshaller.SizeOf(cycleLength);
			payloadSizeInBytes += IntMarshaller.SizeOf(sheetCount);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 25, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, jobId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, submissionTime, mConnectionHandler);
			JobProgressJobStateMarshaller.Encode(sendBytes.Writer, jobState, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaType, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, mediaWidth, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, mediaHeight, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, mediaWeight, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaColor, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, punchCount, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, tabInclusive, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, insert, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, cycleLength, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, sheetCount, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 26; the reject reason enum followed by the shared media block, without any
		/// job fields.
		/// </summary>
		public void LogSentryReject(SentryRejectReason rejectReason, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += SentryRejectReasonMarshaller.SizeOf(rejectReason);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaName);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaType);
			payloadSizeInBytes += IntMarshaller.SizeOf(mediaWidth);
			payloadSizeInBytes += IntMarshaller.SizeOf(mediaHeight);
			payloadSizeInBytes += IntMarshaller.SizeOf(mediaWeight);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaColor);
			payloadSizeInBytes += IntMarshaller.SizeOf(punchCount);
			payloadSizeInBytes += IntMarshaller.SizeOf(tabInclusive);
			payloadSizeInBytes += IntMarshaller.SizeOf(insert);
			payloadSizeInBytes += IntMarshaller.SizeOf(cycleLength);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 26, mConnectionHandler);
			SentryRejectReasonMarshaller.Encode(sendBytes.Writer, rejectReason, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaType, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, mediaWidth, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, mediaHeight, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, mediaWeight, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaColor, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, punchCount, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, tabInclusive, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, insert, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, cycleLength, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 27; the media family name, the import result enum and a details string,
		/// written in that order.
		/// </summary>
		public void LogMediaPackImport(string mediaFamilyName, MediaPackImportMediaPackImportResult result, string resultDetails) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaFamilyName);
			payloadSizeInBytes += MediaPackImportMediaPackImportResultMarshaller.SizeOf(result);
			payloadSizeInBytes += StringMarshaller.SizeOf(resultDetails);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 27, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaFamilyName, mConnectionHandler);
			MediaPackImportMediaPackImportResultMarshaller.Encode(sendBytes.Writer, result, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, resultDetails, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 28; the original media id, the shared media block, then the parameter name
		/// with its old and new values as strings.
		/// </summary>
		public void LogMediaParameterEdit(string originalMediaId, string mediaName, string mediaType, int mediaWidth, int mediaHeight, int mediaWeight, string mediaColor, int punchCount, int tabInclusive, int insert, int cycleLength, string parameter, string oldValue, string newValue) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(originalMediaId);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaName);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaType);
			payloadSizeInBytes += IntMarshaller.SizeOf(mediaWidth);
			payloadSizeInBytes += IntMarshaller.SizeOf(mediaHeight);
			payloadSizeInBytes += IntMarshaller.SizeOf(mediaWeight);
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaColor);
			payloadSizeInBytes += IntMarshaller.SizeOf(punchCount);
			payloadSizeInBytes += IntMarshaller.SizeOf(tabInclusive);
			payloadSizeInBytes += IntMarshaller.SizeOf(insert);
			payloadSizeInBytes += IntMarshaller.SizeOf(cycleLength);
			payloadSizeInBytes += StringMarshaller.SizeOf(parameter);
			payloadSizeInBytes += StringMarshaller.SizeOf(oldValue);
			payloadSizeInBytes += StringMarshaller.SizeOf(newValue);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 28, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, originalMediaId, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaType, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, mediaWidth, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, mediaHeight, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, mediaWeight, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaColor, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, punchCount, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, tabInclusive, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, insert, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, cycleLength, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, parameter, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, oldValue, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, newValue, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 29; two int timestamps counted in seconds, so any value past the int range
		/// cannot be passed; LogMediaFamilyCalibration sends the identical layout and differs only
		/// in method number.
		/// </summary>
		public void LogEngineCalibration(int startDatetimeInSeconds, int endDatetimeInSeconds) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += IntMarshaller.SizeOf(startDatetimeInSeconds);
			payloadSizeInBytes += IntMarshaller.SizeOf(endDatetimeInSeconds);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 29, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, startDatetimeInSeconds, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, endDatetimeInSeconds, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 30; the same two-int payload as LogEngineCalibration, so only the method
		/// number tells the two apart on the wire.
		/// </summary>
		public void LogMediaFamilyCalibration(int startDatetimeInSeconds, int endDatetimeInSeconds) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += IntMarshaller.SizeOf(startDatetimeInSeconds);
			payloadSizeInBytes += IntMarshaller.SizeOf(endDatetimeInSeconds);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 30, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, startDatetimeInSeconds, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, endDatetimeInSeconds, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 31; five strings: media family, mpm name, parameter, old value and new
		/// value.
		/// </summary>
		public void LogMpmParameterEdit(string mediaFamilyName, string mpmName, string parameter, string oldValue, string newValue) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaFamilyName);
			payloadSizeInBytes += StringMarshaller.SizeOf(mpmName);
			payloadSizeInBytes += StringMarshaller.SizeOf(parameter);
			payloadSizeInBytes += StringMarshaller.SizeOf(oldValue);
			payloadSizeInBytes += StringMarshaller.SizeOf(newValue);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 31, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaFamilyName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mpmName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, parameter, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, oldValue, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, newValue, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 32; media family, parameter, old range and new range, all sent as strings.
		/// </summary>
		public void LogTunableRangeEdit(string mediaFamilyName, string parameter, string oldRange, string newRange) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(mediaFamilyName);
			payloadSizeInBytes += StringMarshaller.SizeOf(parameter);
			payloadSizeInBytes += StringMarshaller.SizeOf(oldRange);
			payloadSizeInBytes += StringMarshaller.SizeOf(newRange);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 32, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, mediaFamilyName, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, parameter, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, oldRange, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, newRange, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 33; one string carrying the vendor id.
		/// </summary>
		public void LogRipVendorId(string ripVendorId) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += StringMarshaller.SizeOf(ripVendorId);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 33, mConnectionHandler);
			StringMarshaller.Encode(sendBytes.Writer, ripVendorId, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 34. The callback is sized and written by FlogCallbackMarshaller, the only
		/// Encode here that also takes the brokers, so registering a callback depends on the
		/// brokers passed to the constructor.
		/// </summary>
		public void RegisterCallback(IFlogCallback callback) {
			int payloadSizeInBytes = 9;
			payloadSizeInBytes += FlogCallbackMarshaller.SizeOf(callback);

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 34, mConnectionHandler);
			// mBrokers is passed along with the handler so the marshaller can encode the callback
			// object, not just a plain value.
			FlogCallbackMarshaller.Encode(sendBytes.Writer, callback, mConnectionHandler, mBrokers);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);

			// Keeps the callback object reachable until Send has returned, in the same way the
			// proxy itself is kept alive on the next line.
			GC.KeepAlive((object) callback);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Method number 35. No arguments follow, so the buffer is just the 9-byte header; which
		/// callback is affected is left to the stub addressed by StubId.
		/// </summary>
		public void UnregisterCallback() {
			int payloadSizeInBytes = 9;

			ByteStream sendBytes = mConnectionHandler.Allocate(payloadSizeInBytes);
			IntMarshaller.Encode(sendBytes.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(sendBytes.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(sendBytes.Writer, 35, mConnectionHandler);
			ByteStream receiveBytes = mConnectionHandler.Send(sendBytes, true);
			mConnectionHandler.Free(receiveBytes);


			GC.KeepAlive(this);
		}
	}
}
