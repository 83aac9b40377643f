/*
 * Fetches a page through a request object and pulls candidate links out of its text into a list of
 * records. ExecuteQuery sends the request with optional headers and credentials, reads the body
 * line by line and updates the caller's location. LoadItems chains it into ReadRecords, which runs
 * the pattern fields built in the constructor over the prepared content. Every match goes through
 * ProcessLink, CheckLink, ResolveLink and AddRecord, which all consult the shared visited table.
 * Finish sets the cancelled flag that each extraction loop checks, and closes the request in
 * flight.
 */
using Contracts;
using Interop;
using Converter = Interop.Converter;

namespace App.Pages {
	internal sealed partial class RecordReader {
		/// <summary>
		/// CheckLink rejects a link whose count is not below this value, so a 1024-character link
		/// is refused and a 1023-character one passes this test.
		/// </summary>
		private static int maxLinkLength = 1024;
		/// <summary>
		/// Drives the first pass of ReadRecords; the text of each match is then searched again with
		/// innerPattern.
		/// </summary>
		private Converter outerPattern;
		private static Resource reservedText = EndpointParser.ConvertFromString<string>(StringDecoder2.DecodeString(1479466429, 4, typeof(RuleEvaluator.DelegateCache)), 203, '\u009A');
		/// <summary>
		/// Drives the second pass of ReadRecords, where entry 1 of each match is treated as a frame
		/// source.
		/// </summary>
		private Converter framePattern;
		private Converter innerPattern;
		/// <summary>
		/// Used in the last pass of ReadRecords, which runs only when scanLinks is true; each match
		/// is passed through TrimLink.
		/// </summary>
		private Converter linkPattern;
		private Resource address;
		/// <summary>
		/// Lives as long as the reader, so links recorded by one ReadRecords call are also checked
		/// against in later calls on the same instance.
		/// </summary>
		internal ClientTable<Resource, Resource> visited;
		/// <summary>
		/// When it converts to true, ExecuteQuery adds one extra header whose value is derived from
		/// the request location.
		/// </summary>
		private Flag sendOrigin;
		/// <summary>
		/// Kept as a field so Finish can reach and close the request in flight; ExecuteQuery sets
		/// it to null at the start of each call.
		/// </summary>
		private AdapterScanner request;
		/// <summary>
		/// Set by Finish, and nothing here resets it, so after a Finish every extraction loop on
		/// this reader stops at its next iteration, including in later calls.
		/// </summary>
		private bool cancelled;
		/// <summary>
		/// Stores the source address and the origin flag, builds the four patterns and starts an
		/// empty visited table.
		/// </summary>
		internal RecordReader(Resource source, Flag sendOrigin) : base() {
			address = source;
			outerPattern = Worker.Lookup<string>(StringDecoder2.DecodeString(1479466466, 8, typeof(StatusCodes)), 47, 110);
			framePattern = Worker.Lookup<string>(StringHelper.DecodeCachedString(null, 'Ã', 649111212, 1), 280, 345);
			innerPattern = RequestFactory.ParseValue<string>(NativeBridge.DecodeString(4, 1286138235, null), Converter.d, 272, 281);
			linkPattern = Converter.g(StringTables.DecodeString(3, 59370007, ')', 0));
			visited = new ClientTable<Resource, Resource>();
			this.sendOrigin = sendOrigin;
		}
		
		internal RecordReader() : base() {
		}
		
		/// <summary>
		/// Adds a header only when both credential values are non-null. Its value is a fixed prefix
		/// followed by the primary and secondary values joined around a separator and then
		/// converted.
		/// </summary>
		internal static void AppendDetails(AdapterScanner request, ChannelPair credentials) {
			if (credentials.Primary != null && credentials.Secondary != null) {
				request.AddHeader(Dispatcher.StringTable.DecodeName(2, 450916908, null, null), StringDecoder2.DecodeString(1479466371, 0, typeof(Worker)) + vl.d(InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(credentials.Primary, StringTable.DecodeString(typeof(StringTable.Keys), null, 422490964, 5), '\u000C', 29), credentials.Secondary, 'Č', 282).o(), vl.s));
			}
		}
		
		/// <summary>
		/// Returns the body text on success. It returns null for the three redirect codes or when a
		/// response header check fails. location is passed by ref so the caller sees either the
		/// redirect target or the final request URI. Exceptions are passed to Converter2.q and
		/// rethrown, and the finally block closes the stream and the request.
		/// </summary>
		internal Resource ExecuteQuery(Context context, ref Resource location, Resource origin, Flag scanLinks, Resource[] headers, ChannelPair credentials) {
			Resource content = null;
			RequestFactory factory = null;
			int status;
			Resource statusText;
			ILengthSource stream = null;
			Buffer2 text;
			Resource originValue;
			Handle reader;
			Resource line;
			Flag first;
			Resource finalUri = null;
			int index;
			Resource name;
			Resource value;
			Resource message;
			ILengthSource cached;
			factory = new RequestFactory(location);
			// Cleared before BuildRequest so that, if building fails, the finally block does not
			// close a request left over from an earlier call.
			request = null;
			DnsHelper.ReadLong('Ǎ', 482);
			try {
				request = factory.BuildRequest(ControlHost.ResolveState(false, 786, 829));
				if (MiscUtilities.ConvertToBool(sendOrigin, '»', 179)) {
					originValue = TransportHelpers.ResolveHandler(location);
					request.AddHeader(StringDecoder2.DecodeString(1479466388, 0, typeof(DownloadDialog.SharedCallbacks)), StringHelper.ToText<Resource>(originValue, 151, 'Ô'));
				}

				if (origin != null) {
					request.AddHeader(StringHelper.DecodeCachedString(null, 'û', 649111173, 0), StringHelper.ToText<Resource>(origin, 963, '\u0380'));
				}

				// Redirects are not followed, so redirect status codes reach the checks below and
				// the caller gets the new location instead.
				request.SetCacheEnabled(false);
				request.AddHeader(StringTables.DecodeString(8, 59370417, 'k', 3), NativeBridge.DecodeString(5, 1286139237, null));
				request.SetBufferSize(15000);
				request.SetRetryCount(15000);
				request.SetRequestMethod(StringTables.DecodeString(6, 59370008, 'x', 1));
				request.SetAllowRedirects(false);
				// Each non-null entry is split around a position found by LookupIndex. The text
				// before it becomes the header name, and the text from that position plus one
				// becomes the value. Null entries are skipped.
				if (headers != null) {
					index = 0;
					while (index < headers.Length) {
						if (headers[index] != null) {
							name = MainPage.ComputeResult<Resource>(headers[index], 0, StringHelper.LookupIndex<string, Resource>(headers[index], NativeBridge.DecodeString(6, 1286138123, null), 'π', 898), 149, 147);
							value = NetworkUtils.FetchItem<Resource>(headers[index], StringHelper.LookupIndex<string, Resource>(headers[index], NativeBridge.DecodeString(5, 1286138120, null), 'ȯ', 621) + 1, '˲', 753);
							request.AddHeader(StringHelper.ToText<Resource>(name, 629, 'ȶ'), StringHelper.ToText<Resource>(value, 822, '͵'));
						}

						index++;
					}
				}

				if (credentials != null) {
					AppendDetails(request, credentials);
				}

				request.SetUseCookies(true);
				request.SendRequest();
				DnsHelper.ReadLong('\u000E', 33);
				status = request.GetStatusCode();
				// A 401 becomes a TransportException before any other status handling runs.
				if (status == 401) {
					throw new TransportException();
				}

				// For any of the three redirect codes, location is replaced by a response header
				// value, a PageBuilder call is made with the context, and null is returned without
				// reading the body.
				if (request.GetStatusCode() == AdapterScanner.ThirdCode || request.GetStatusCode() == AdapterScanner.FourthCode || request.GetStatusCode() == AdapterScanner.FifthCode) {
					location = request.FindHeaderValue(StringDecoder2.DecodeString(1479466415, 2, typeof(StringDecoder3)));
					PageBuilder.ShowLicense((Context2)context, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 214, 185), ResponseHelpers.ResourceIndex.ResourceIdCk, 305, 307));
					return null;
				}

				// Any status other than FirstCode is turned into an exception whose message joins
				// the status code with the response text.
				if (request.GetStatusCode() != AdapterScanner.FirstCode) {
					message = EndpointParser.ConvertFromString<string>(InterfaceHolder.JoinText<object, object, object>((object)request.GetStatusCode(), StringDecoder.LookupPrimary(1, null, 1138035143), request.GetResponseText(), 849, 846), 790, '͇');
					throw new System.Exception(StringHelper.ToText<Resource>(StringHelper.JoinValues<string, Resource>(StringTables.DecodeString(1, 59370085, '\n', 6), message, 822, '̱'), 954, 'Ϲ'));
				}

				// If a response header does not match the expected text, the body is never read.
				// The request is closed, any cached result is flushed, errors there are only
				// reported, and null is returned.
				if (!Helpers.MatchesName<string, Resource>(request.FindHeaderValue(NativeBridge.DecodeString(5, 1286138124, null)), StringTables.DecodeString(5, 59370476, 'C', 0), 'P', '\u0003')) {
					PageBuilder.ShowDetails((Context2)context, Dispatcher.EndpointComparer.ResolveValue<Binding>(StateMachineHelpers.ResolveHandle<Context2>(context, 651, 740), ResponseHelpers.ResourceIndex.ResourceIdXn, 161, 163));
					try {
						request.CloseSafely();
						cached = request.GetCachedResult();
						if (cached != null) {
							DnsHelper.FlushResource<ILengthSource>(cached, 3, 52);
						}
					}
					catch (System.Exception ex) {
						NativeBridge.ReportException<System.Exception>(ex, 1001, 'Ξ');
					}

					return null;
				}

				statusText = EndpointParser.ConvertFromString<string>(request.GetResponseText(), 794, '͋');
				text = new Buffer2(StringDecoder.LookupPrimary(3, null, 1138035176));
				stream = request.GetCachedResult();
				reader = new Handle(new IBlockReader(stream));
				first = ControlHost.ResolveState(true, 79, 96);
				line = null;
				// Lines are read until the reader yields null. Each one is appended to the buffer
				// followed by a second piece of text. The first flag makes the DnsHelper call
				// happen only for the first line.
				while ((line = reader.d()) != null) {
					if (MiscUtilities.ConvertToBool(first, 'Ĩ', 288)) {
						first = ControlHost.ResolveState(false, 467, 508);
						DnsHelper.ReadLong('ɨ', 583);
					}

					Helpers.Lookup<string, Buffer2>(text, StringHelper.ToText<Resource>(line, 297, 'Ū'), 788, '̨');
					text.o(StringDecoder.LookupSecondary(3, 1186525496, 1));
				}

				// When ToggleEighteen is set, the collected text is also written out with
				// WebFetcher2.SaveFile.
				if ((bool)ResourceTable.ToggleEighteen) {
					WebFetcher2.SaveFile((Resource)StringDecoder3.DecodeString(817425738, 3, typeof(NodeWrapper), 8L), text.x());
				}

				if (status != 200) {
					throw new System.Exception((string)(string.Concat((object)StringDecoder3.DecodeString(817425830, 7, typeof(CodeEmitter.ChannelFlusher), 11L), (object)status, (object)NativeBridge.DecodeString(4, 1286138172, null)) + statusText));
				}

				// location is overwritten only when a request URI is available, so a null result
				// keeps the value the caller passed in.
				content = text.x();
				finalUri = request.GetRequestUri();
				if (finalUri != null) {
					location = finalUri;
				}

				Counter2.o();
				return content;
			}
			catch (System.Exception ex) {
				Converter2.q(ex);
				throw ex;
			}
			finally {
				// Each close sits in its own try so that a failure closing the stream still lets
				// the request close; both failures are only passed to Converter2.q.
				try {
					if (stream != null) {
						stream.f();
					}
				}
				catch (System.Exception ex) {
					Converter2.q(ex);
				}

				try {
					if (request != null) {
						request.CloseSafely();
					}
				}
				catch (System.Exception ex) {
					Converter2.q(ex);
				}
			}
		}
		
		/// <summary>
		/// Can be called while a fetch or an extraction is running. It marks the reader cancelled
		/// and closes the current request, if there is one.
		/// </summary>
		internal void Finish() {
			cancelled = true;
			if (request != null) {
				request.CloseSafely();
			}
		}
		
		/// <summary>
		/// Reworks the page text before matching in three stages: one replacement by name, two
		/// chained replacements, then a final step through result.j. When ToggleEighteen is set,
		/// the text is saved both after the replacements and at the end.
		/// </summary>
		private Resource PrepareContent(Resource content) {
			Resource result = default;
			result = ContainerHelpers.ResolveByName<Resource, string, string>(Latches.ju.o<Resource>(content, 734, 644), StringDecoder.LookupSecondary(2, 1186525497, 21), NativeBridge.DecodeString(7, 1286139260, null), 'Ú', 194);
			result = StringDecoder2.LookupHandle<string, string, Resource>(StringDecoder2.LookupHandle<string, string, Resource>(result, StringDecoder.LookupPrimary(4, null, 1138035487), StringTable.DecodeString(typeof(SessionController.LoadRunner), null, 422490195, 7), 298, 296), StringTable.DecodeString(typeof(VertexWriter), null, 422490201, 5), StringDecoder.LookupPrimary(2, null, 1138035486), 700, 702);
			if (MiscUtilities.ConvertToBool(ResourceTable.ToggleEighteen, 'Ί', 898)) {
				WebFetcher2.SaveFile(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(2, 1186526799, 12), 696, '˩'), Latches.ju.o<Resource>(result, 389, 479));
			}

			result = result.j(StringTable.DecodeString(typeof(StartupForm.UnhandledHandlers), null, 422490181, 0), StringDecoder.LookupPrimary(7, null, 1138035180));
			if ((bool)ResourceTable.ToggleEighteen) {
				WebFetcher2.SaveFile((Resource)StringDecoder.LookupSecondary(1, 1186526901, 22), result.a());
			}

			return result;
		}
		
		/// <summary>
		/// Returns an empty list when ExecuteQuery yields null, so redirects and rejected responses
		/// produce no records. Otherwise ReadRecords receives the location as ExecuteQuery updated
		/// it.
		/// </summary>
		internal ItemList<Scheduler> LoadItems(Context context, Resource location, Resource origin, Flag scanLinks, Resource[] headers, ChannelPair credentials) {
			Resource content;
			ItemList<Scheduler> records = new ItemList<Scheduler>();
			content = ExecuteQuery(context, ref location, origin, scanLinks, headers, credentials);
			if (content != null) {
				records = ReadRecords(content, scanLinks, location);
			}

			return records;
		}
		
		/// <summary>
		/// Runs up to four passes over the prepared content, all adding to one results list. The
		/// passes cover outer and inner matches, then frame sources, and, only when scanLinks is
		/// true, a fixed source pattern and linkPattern. Each pass checks cancelled before every
		/// match and stops early once it is set.
		/// </summary>
		internal ItemList<Scheduler> ReadRecords(Resource content, Flag scanLinks, Resource location) {
			Cursor2 frameMatch = default;
			Resource headText = default;
			Cursor2 innerMatch = default;
			Resource target = default;
			Resource frameSource = default;
			Flag accepted = default;
			Flag keep = default;
			Cursor2 sourceMatch = default;
			Cursor2 linkMatch = default;
			Resource link = default;
			ItemList<Scheduler> results;
			Cursor2 outerMatch;
			Resource source;
			content = PrepareContent(content);
			results = new ItemList<Scheduler>();
			outerMatch = NativeBridge2.ResolvePair<Converter, Resource>(outerPattern, content, 881, 851);
			while (RequestHelpers.EvaluateState<Cursor2>(outerMatch, 'ʉ', '˩')) {
				if (cancelled) {
					break;
				}

				// An error on one match is reported only when ToggleTwo is set and never stops the
				// loop.
				try {
					headText = ContentPage.Fetch<Cursor2>(outerMatch, 451, 399);
					innerMatch = NativeBridge2.ResolvePair<Converter, Resource>(innerPattern, headText, 590, 620);
					// Only outer matches whose text also matches innerPattern contribute, using
					// entry 1 of the inner match as the target.
					if (RequestHelpers.EvaluateState<Cursor2>(innerMatch, '\u0380', 'Ϡ')) {
						target = TreeNodeOps.ResolveEntry<Cursor2>(innerMatch, 1, 'Ŝ', 'ĩ');
						Helpers.MatchesName<string, Resource>(TreeNodeOps.ResolveEntry<Cursor2>(innerMatch, 2, 'D', '1'), Dispatcher.StringTable.DecodeName(8, 450916886, null, null), 'ĺ', 'ũ');
						// When LookupIndex finds the first text past position 0, target is cut at
						// the index of a second text. A result of 0 or below leaves target whole.
						if (StringHelper.LookupIndex<string, Resource>(target, StringTable.DecodeString(typeof(TabbedWindow), null, 422490702, 0), 'ɯ', 557) > 0) {
							target = MainPage.ComputeResult<Resource>(target, 0, StringHelper.LookupIndex<string, Resource>(target, StringTable.DecodeString(typeof(ht), null, 422490694, 8), '\u0088', 202), 248, 254);
						}

						ProcessLink(target, location, visited, results);
					}
				}
				catch (System.Exception ex) {
					if (MiscUtilities.ConvertToBool(ResourceTable.ToggleTwo, 'Ϳ', 887)) {
						NativeBridge.ReportException<System.Exception>(ex, 511, 'ƈ');
					}
				}
			}

			frameMatch = NativeBridge2.ResolvePair<Converter, Resource>(framePattern, content, 305, 275);
			while (RequestHelpers.EvaluateState<Cursor2>(frameMatch, 'ɒ', 'Ȳ')) {
				if (cancelled) {
					break;
				}

				frameSource = TreeNodeOps.ResolveEntry<Cursor2>(frameMatch, 1, 'Ϩ', 'Ν');
				// allowed is true only when frameSource matches neither of two texts. The HasFlag
				// branch then either keeps that flag as it is or combines it with a further query
				// on the source.
				bool allowed = !Helpers.MatchesName<string, Resource>(frameSource, StringTable.DecodeString(typeof(PageBuilder.ResetHandler), null, 422490699, 5), 'Ƀ', 'Ȑ') && !Helpers.MatchesName<string, Resource>(frameSource, StringTables.DecodeString(0, 59370108, '½', 9), 'w', '$');
				accepted = ControlHost.ResolveState(allowed, 678, 649);
				if (PageWindow.HasFlag(accepted, '@', 48)) {
					keep = accepted;
				}
				else {
					keep = ItemViewer.AndFlags(accepted, ProtocolHelpers.SelectByFlag(SocketHelpers.Query<object, Resource>(frameSource, StringDecoder.LookupPrimary(7, null, 1138035180), 742, 719), 894, 'ʹ'), 'ˉ', 645);
				}

				if (MiscUtilities.ConvertToBool(keep, '̢', 810)) {
					ProcessLink(frameSource, location, visited, results);
				}
			}

			// Without scanLinks, only the outer and frame passes contribute records.
			if (!MiscUtilities.ConvertToBool(scanLinks, 'ȵ', 573)) {
				return results;
			}

			// This pattern is built anew on each call, unlike the four held in fields.
			sourceMatch = NativeBridge2.ResolvePair<Converter, Resource>(Worker.Lookup<string>(StringTables.DecodeString(0, 59370048, '\u0084', 0), 552, 617), content, 1002, 968);
			while (RequestHelpers.EvaluateState<Cursor2>(sourceMatch, 'Ʊ', 'Ǒ')) {
				if (cancelled) {
					break;
				}

				try {
					source = ContentPage.Fetch<Cursor2>(sourceMatch, 15, 67);
					ProcessLink(source, location, visited, results);
				}
				catch (System.Exception ex) {
					if (MiscUtilities.ConvertToBool(ResourceTable.ToggleTwo, '\u009B', 147)) {
						NativeBridge.ReportException<System.Exception>(ex, 206, '¹');
					}
				}
			}

			linkMatch = linkPattern.q(content);
			while (linkMatch.a()) {
				if (cancelled) {
					break;
				}

				link = linkMatch.e(1);
				link = TrimLink(link);
				// A trimmed link is processed when any of four link.a checks succeeds. Otherwise
				// it is processed only when it contains both of two texts and a fifth link.a check
				// fails.
				if (link.a(NativeBridge.DecodeString(7, 1286138161, null)) || link.a(StringHelper.DecodeCachedString(null, 'Y', 649111156, 2)) || link.a(StringDecoder2.DecodeString(1479466401, 1, typeof(SettingsPage.SettingChangeHandler))) || link.a(StringDecoder.LookupPrimary(5, null, 1138035473))) {
					ProcessLink(link, location, visited, results);
				}
				else if (link.Contains(StringDecoder.LookupPrimary(5, null, 1138035156)) && link.Contains(StringDecoder.LookupPrimary(5, null, 1138034706)) && !link.a(StringDecoder.LookupPrimary(2, null, 1138034709))) {
					ProcessLink(link, location, visited, results);
				}
			}

			return results;
		}
		
		/// <summary>
		/// Finds up to three positions in text, each searched from index 1, and derives a cut point
		/// end from them. It checks the head before end, sometimes the converted remainder after
		/// end, and always the whole text.
		/// </summary>
		private void ProcessLink(Resource text, Resource location, ClientTable<Resource, Resource> seen, ItemList<Scheduler> results) {
			Resource head = null;
			Resource tail = null;
			int first;
			int second;
			int third;
			int end;
			first = NativeBridge2.LookupName<Resource, string>(text, NativeBridge.DecodeString(2, 1286138164, null), 1, '@', 11);
			second = NativeBridge2.LookupName<Resource, string>(text, StringHelper.DecodeCachedString(null, '\u0001', 649111153, 7), 1, 'ò', 185);
			third = NativeBridge2.LookupName<Resource, string>(text, StringDecoder2.DecodeString(1479466403, 3, typeof(av)), 1, 'ʾ', 757);
			// A non-positive end is replaced by the next positive position rather than combined.
			// For example, first 0, second 7 and third 0 give end 7; only two positive values go
			// through WidgetInitializer.ComputeValue.
			end = first;
			if (second > 0) {
				end = end > 0 ? WidgetInitializer.ComputeValue(first, second, 619, 576) : second;
			}

			if (third > 0) {
				end = end > 0 ? WidgetInitializer.ComputeValue(end, third, 465, 506) : third;
			}

			if (end > 0) {
				head = text.a(0, end);
				CheckLink(head, location, results);
				// The remainder after end is unwrapped and checked only when text fails this
				// MatchesName test.
				if (!Helpers.MatchesName<string, Resource>(text, NativeBridge.DecodeString(5, 1286139496, null), 'Ǩ', 'Ƽ')) {
					head = text.o(end);
					tail = ValueConverter.Unwrap(head);
					CheckLink(tail, location, results);
				}
			}

			CheckLink(text, location, results);
		}
		
		/// <summary>
		/// A link reaches ResolveLink only if it is non-null, passes IsAllowedLink and has a count
		/// below maxLinkLength. The HasFlag branches either keep a flag as it is or AND in the next
		/// check. A non-null resolved target is added only when visited.d(target) is false.
		/// </summary>
		private void CheckLink(Resource link, Resource location, ItemList<Scheduler> results) {
			Flag valid = default;
			Flag present = default;
			Flag accepted = default;
			Resource target = default;
			present = ControlHost.ResolveState((object)link != null, 722, 765);
			if (PageWindow.HasFlag(present, 'ȍ', 637)) {
				valid = present;
			}
			else {
				valid = ItemViewer.AndFlags(present, IsAllowedLink(link), 'ȝ', 593);
			}

			if (PageWindow.HasFlag(valid, '͇', 823)) {
				accepted = valid;
			}
			else {
				accepted = ItemViewer.AndFlags(valid, ControlHost.ResolveState((ItemViewer.GetCount<Resource>(link, '͐', 888) < maxLinkLength), 587, 612), '9', 117);
			}

			if (MiscUtilities.ConvertToBool(accepted, 'ƫ', 419)) {
				target = ResolveLink(location, link);
				if (target != null) {
					if (!visited.d(target)) {
						AddRecord(target, location, visited, results);
					}
				}
			}
		}
		
		/// <summary>
		/// The record holds the link as Primary and its SafeNormalize result as Secondary. The link
		/// is passed to seen.u as both arguments before the record is appended to results.
		/// </summary>
		private void AddRecord(Resource link, Resource location, ClientTable<Resource, Resource> seen, ItemList<Scheduler> results) {
			Scheduler record = new Scheduler();
			Resource normalized = null;
			record.Primary = link;
			normalized = ValueConverter.SafeNormalize(link);
			record.Secondary = normalized;
			seen.u(record.Primary, record.Primary);
			results.u(record);
		}
		
		/// <summary>
		/// Cuts the link at the earliest position, reported by link.f, of any of eight separators.
		/// end starts at the full count, so a link containing none of them comes back whole. For
		/// example, in a 20-character link with separators at 12 and 9, end goes 20, then 12, then
		/// 9, and the first 9 characters are returned.
		/// </summary>
		private Resource TrimLink(Resource link) {
			int index = default;
			int position = default;
			int end;
			Resource[] separators;
			end = ItemViewer.GetCount<Resource>(link, '̩', 769);
			separators = new Resource[]{EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(2, 1186526805, 10), 105, '8'), EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(1, 450916891, null, null), 247, '¦'), EndpointParser.ConvertFromString<string>(StringDecoder3.DecodeString(817424934, 2, typeof(av), 10L), 410, 'ǋ'), EndpointParser.ConvertFromString<string>(NativeBridge.DecodeString(7, 1286139260, null), 1020, 'έ'), EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(0, null, 1138035426), 806, 'ͷ'), EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeName(7, 450917332, null, null), 688, 'ˡ'), EndpointParser.ConvertFromString<string>(StringTables.DecodeString(4, 59370104, '©', 15), 96, '1'), EndpointParser.ConvertFromString<string>(StringTables.DecodeString(6, 59369877, 'Ï', 4), 139, 'Ú')};
			index = 0;
			while (index < separators.Length) {
				position = link.f(StringHelper.ToText<Resource>(separators[index], 60, '\u007F'));
				// A position of -1 means the separator is absent and is ignored, as is any
				// position not before the current end.
				if (end > position && position != -1) {
					end = link.f((string)separators[index]);
				}

				index++;
			}

			return link.a(0, end);
		}
		
		/// <summary>
		/// Rejects any link containing one particular text; every other link is allowed.
		/// </summary>
		private Flag IsAllowedLink(Resource link) {
			if (IoHelpers.ContainsName<string, Resource>(link, StringTable.DecodeString(typeof(FolderView.StatusTracer), null, 422490177, 8), 'ǽ', 392)) {
				return ControlHost.ResolveState(false, 615, 584);
			}

			return (Flag)true;
		}
		
		/// <summary>
		/// Resolves link against location. Links matching any of three checks are kept as they are.
		/// Otherwise resolution happens only when location matches one of two checks, with branches
		/// for two link forms and two location shapes. The result is null if no branch applies or
		/// if any step throws.
		/// </summary>
		private Resource ResolveLink(Resource location, Resource link) {
			Resource resolved = default;
			IHandle uri = default;
			Resource host = default;
			Resource result = default;
			NativeBridge2.ConvertUri<Resource>(location, 609, 610);
			try {
				resolved = null;
				if (Helpers.MatchesName<string, Resource>(link, StringHelper.DecodeCachedString(null, 'C', 649111158, 0), '˥', 'ʶ') || Helpers.MatchesName<string, Resource>(link, NativeBridge.DecodeString(4, 1286138162, null), '˔', 'ʇ') || Helpers.MatchesName<string, Resource>(link, StringDecoder2.DecodeString(1479466400, 0, typeof(SessionState)), 'ʸ', '˫')) {
					resolved = link;
				}
				else if (Helpers.MatchesName<string, Resource>(location, NativeBridge.DecodeString(7, 1286138161, null), '\u0381', 'ϒ') || Helpers.MatchesName<string, Resource>(location, StringHelper.DecodeCachedString(null, '\u0088', 649111154, 4), '̗', '\u0344')) {
					// For this link form, the result is built from the location's converted URI, a
					// separator and the link.
					if (Helpers.MatchesName<string, Resource>(link, StringDecoder.LookupPrimary(0, null, 1138035430), 'Ĝ', 'ŏ')) {
						resolved = InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(sl.x<IHandle>(NativeBridge2.ConvertUri<Resource>(location, 907, 904), 514, 'ɪ'), StringTable.DecodeString(typeof(sl.ou), null, 422490962, 3), 'ǀ', 465), link, 'J', 92);
					}
					else if (Helpers.MatchesName<string, Resource>(link, StringDecoder.LookupPrimary(7, null, 1138035158), 'Ο', 'ό')) {
						// For this link form, the host is taken from the location's URI. When
						// MeasureEntries on the URI is positive, that value is appended to the
						// host after a separator, and the link is added after the rebuilt prefix.
						uri = NativeBridge2.ConvertUri<Resource>(location, 570, 569);
						host = RequestHelpers.FetchValue<IHandle>(uri, 990, 'ώ');
						if (TransportException.MeasureEntries<IHandle>(uri, '\u0089', 'î') > 0) {
							host = RemoteConnection.JoinText<Resource, string>(host, StartupForm.ConcatText<object, object>(StringTable.DecodeString(typeof(hy), null, 422490961, 0), (object)TransportException.MeasureEntries<IHandle>(uri, 'ø', '\u009F'), 254, 241), 'Ŋ', 347);
						}

						resolved = InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(sl.x<IHandle>(uri, 910, 'Ϧ'), StringTable.DecodeString(typeof(sl.Gauges), null, 422490209, 2), 'ȇ', 534), host, 'ˊ', 732);
						resolved += link;
					}
					else if (location.v(StringDecoder.LookupPrimary(3, null, 1138035154)) <= 7) {
						resolved = location + StringDecoder.LookupPrimary(3, null, 1138035154) + link;
					}
					else if (location.v(StringDecoder.LookupPrimary(2, null, 1138035155)) > 7) {
						resolved = location.a(0, location.v(StringDecoder.LookupPrimary(5, null, 1138035156))) + StringDecoder.LookupPrimary(7, null, 1138035158) + link;
					}
				}

				result = resolved;
			}
			catch (System.Exception) {
				return null;
			}

			return result;
		}
		
	}
}
