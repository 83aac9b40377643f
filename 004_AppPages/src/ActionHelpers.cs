/*
 * Builds a page's option menu and runs the action for the menu item a user picks, such as opening
 * a link, showing a dialog or comparing fetched text against stored values. AddMenuItems adds
 * entries that are gated by ResourceTable switches and tagged with ids from
 * CodeConstants.ErrorCode, and DispatchItem compares a picked item's id against the same codes to
 * choose a handler. RunWithRetry fetches text, extracts values with patterns chosen by a platform
 * number, stores them in ResourceTable, and compares two parsed numbers to pick one of three
 * views. CreateDialog shows a single-choice list whose selection and close events go to a
 * ToggleContext. The nested classes hold state that callbacks capture: the ActionBinder host, the
 * MessageContext text, the ToggleContext owner, and delegates that DelegateCache creates on first
 * use.
 */
namespace App.Pages {
    internal sealed partial class ActionHelpers {
        /// <summary>
        /// DispatchItem reaches this for Code9, the id of the first menu entry in AddMenuItems,
        /// which is added without a switch.
        /// </summary>
        internal static void ShowFallback(Contracts.Context a) {
            DisplayMessage(a);
        }

        /// <summary>
        /// DispatchItem reaches this for Code125, the entry added when FlagEight is set.
        /// </summary>
        internal static void ShowNotice(Contracts.Context a) {
            RunStateMachine(a);
        }

        /// <summary>
        /// Opens the link held in ResourceTable.JoinText with the given context.
        /// </summary>
        internal static void DisplayMessage(Contracts.Context a) {
            WebFetcher2.OpenUrl(a, ResourceTable.JoinText);
        }

        internal static readonly Resource DefaultTitle = EndpointParser.ConvertFromString<string>(StringTable.DecodeString(typeof(LayoutBuilder), null, 422491958, 4), 259, 'Œ');

        /// <summary>
        /// Picks one link from a chain of candidates and opens it. DescriptionText is the default;
        /// NoteText, GreetingText, AttributeText and AttributeUnit are tried in that order, and the
        /// first one whose checks pass replaces the default. OpenUrl is called exactly once, at the
        /// end.
        /// </summary>
        internal static void RunStateMachine(Contracts.Context a) {
            // Default used when every candidate is rejected.
            Resource c = ResourceTable.DescriptionText;
            Resource d = PageBuilder.CreateTitleHandle(a);
            // Each candidate check starts by querying the title handle d with a decoded key.
            Flag f = SocketHelpers.Query<object, Resource>(d, Dispatcher.StringTable.DecodeName(1, 450917153, null, null), 622, 583);
            // Short-circuit step: when HasFlag reports f as settled, f is kept and the right
            // operand is never evaluated. Otherwise f is combined with the non-null test through
            // AndFlags, so the GetSetting lookup on the next line runs only after NoteText has
            // passed the null test.
            Flag e = PageWindow.HasFlag(f, 'Ě', 362) ? f : ItemViewer.AndFlags(f, ControlHost.ResolveState((object)ResourceTable.NoteText != null, 506, 469), 'x', 52);
            Flag b = PageWindow.HasFlag(e, '©', 217) ? e : ItemViewer.AndFlags(e, ProtocolHelpers.SelectByFlag(SocketHelpers.Query<object, Resource>(SettingHelpers.GetSetting<Resource>(ResourceTable.NoteText, 43, 'q'), StringDecoder.LookupPrimary(7, null, 1138035180), 400, 441), 599, 'ɝ'), 'ʞ', 722);
            // A true result selects NoteText and skips the later candidates entirely.
            if (MiscUtilities.ConvertToBool(b, 'ć', 271)) {
                c = ResourceTable.NoteText;
            } else {
                f = SocketHelpers.Query<object, Resource>(d, Dispatcher.StringTable.DecodeName(4, 450917138, null, null), 20, 61);
                e = PageWindow.HasFlag(f, 'ŵ', 261) ? f : ItemViewer.AndFlags(f, ControlHost.ResolveState((object)ResourceTable.GreetingText != null, 422, 393), '7', 123);
                b = PageWindow.HasFlag(e, 'ƃ', 499) ? e : ItemViewer.AndFlags(e, ProtocolHelpers.SelectByFlag(SocketHelpers.Query<object, Resource>(SettingHelpers.GetSetting<Resource>(ResourceTable.GreetingText, 687, '˵'), StringDecoder.LookupPrimary(2, null, 1138035177), 569, 528), 897, '\u038B'), '\u008F', 195);
                if (MiscUtilities.ConvertToBool(b, '˧', 751)) {
                    c = ResourceTable.GreetingText;
                } else {
                    f = SocketHelpers.Query<object, Resource>(d, Dispatcher.StringTable.DecodeName(5, 450917140, null, null), 529, 568);
                    e = PageWindow.HasFlag(f, 'Ĩ', 344) ? f : ItemViewer.AndFlags(f, ControlHost.ResolveState((object)ResourceTable.AttributeText != null, 662, 697), '̷', 891);
                    // The third candidate also requires that the normalized AttributeText not
                    // match a decoded string, and it uses the Flag operators directly instead of a
                    // settings lookup.
                    if ((bool)(e && !ResourceTable.AttributeText.Normalize().Matches((object)StringDecoder.LookupPrimary(5, null, 1138035182)))) {
                        c = ResourceTable.AttributeText;
                    } else {
                        // The fourth candidate calls d.Matches directly instead of
                        // SocketHelpers.Query, then rejects AttributeUnit when it is null or when
                        // its normalized form matches a decoded string.
                        f = d.Matches((object)Dispatcher.StringTable.DecodeName(3, 450917144, null, null));
                        e = f && (Flag)((object)ResourceTable.AttributeUnit != null);
                        if ((bool)(e && !ResourceTable.AttributeUnit.Normalize().Matches((object)StringDecoder.LookupPrimary(4, null, 1138035183)))) {
                            c = ResourceTable.AttributeUnit;
                        }
                    }
                }
            }
            // c still holds DescriptionText when no candidate passed.
            WebFetcher2.OpenUrl(a, c);
        }

        /// <summary>
        /// The context is not used. RunTask is called with fixed numbers. DispatchItem reaches this
        /// for Code39, the entry gated by ButtonLabels.
        /// </summary>
        internal static void PlayBeep(Contracts.Context a) {
            PageHelpers.RunTask(783, 871);
        }

        /// <summary>
        /// DispatchItem reaches this for Code16, the entry added when FlagSeven is set.
        /// </summary>
        internal static void ShowErrorPrompt(Contracts.Context a) {
            Helpers.Initialize<Contracts.Context>(a, '\u0084', '\u0091');
        }

        /// <summary>
        /// Builds the text in steps: AlternateLabel is joined with a decoded string, then combined
        /// with LoadDefault of the context, then joined with a second decoded string. The result
        /// goes to Ignore7 along with the localized string ResourceIdCi.
        /// </summary>
        internal static void ShowComposedMessage(Contracts.Context a) {
            WebFetcher2.Ignore7(a, RemoteConnection.JoinText<Resource, string>(InterfaceHolder.CombineOperands<Resource, Resource>(RemoteConnection.JoinText<Resource, string>(ResourceTable.AlternateLabel, StringDecoder2.DecodeString(1479466149, 7, typeof(StringTable.drawable)), 'ˑ', 704), WebFetcher2.LoadDefault((Interop.Context2)a), 'ζ', 928), StringDecoder.LookupSecondary(7, 1186525500, 22), '\\', 77), ((Interop.Context2)a).GetResources().GetString(ResponseHelpers.ResourceIndex.ResourceIdCi));
        }

        /// <summary>
        /// Adds the entries and returns true; this is the only return statement. The id given to
        /// each entry must match a branch in DispatchItem, otherwise picking that entry does
        /// nothing.
        /// </summary>
        internal static Flag AddMenuItems(Contracts.Context a, Contracts.IRefreshable c) {
            // The Code9 entry is added with no switch and the questionmark icon. It passes 0 where
            // the gated icon entries pass 1.
            Latches.MenuIcons.Apply<Contracts.Argument>(NodeWrapper.InvokeHandler<Interop.Codec, Contracts.IRefreshable>(c, 1, Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code9, 78, 52), 0, InterfaceHolder.ConvertToOfResult<Resource>(Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<Interop.Context2>(a, 916, 1019), ResponseHelpers.ResourceIndex.ResourceIdNh, 1005, 1007), 'ʂ', 'ʁ'), 663, 761), Contracts.AppResources.drawable.questionmark, 91, 56);
            // Each entry from here on depends on its own ResourceTable switch. Some switches go
            // through ConvertToBool, some are tested directly, and one is cast to bool; all of
            // them gate only their own entry.
            if (MiscUtilities.ConvertToBool(ResourceTable.ToggleSixteen, '˼', 756)) {
                Latches.MenuIcons.Apply<Contracts.Argument>(NodeWrapper.InvokeHandler<Interop.Codec, Contracts.IRefreshable>(c, 1, Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code126, 542, 612), 1, InterfaceHolder.ConvertToOfResult<Resource>(Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<Interop.Context2>(a, 889, 790), ResponseHelpers.ResourceIndex.ResourceIdG, 42, 40), 'ȓ', 'Ȑ'), 91, 53), Contracts.AppResources.drawable.message, 860, 831);
            }
            if (MiscUtilities.ConvertToBool(ResourceTable.ButtonLabels, 'ř', 337)) {
                Latches.MenuIcons.Apply<Contracts.Argument>(NodeWrapper.InvokeHandler<Interop.Codec, Contracts.IRefreshable>(c, 1, Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code39, 285, 359), 1, InterfaceHolder.ConvertToOfResult<Resource>(Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<Interop.Context2>(a, 196, 171), ResponseHelpers.ResourceIndex.ResourceIdXo, 326, 324), 'ɠ', 'ɣ'), 755, 669), Contracts.AppResources.drawable.favs, 551, 580);
            }
            if (ResourceTable.FlagFourteen) {
                Latches.MenuIcons.Apply<Contracts.Argument>(NodeWrapper.InvokeHandler<Interop.Codec, Contracts.IRefreshable>(c, 1, Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code137, 320, 314), 1, InterfaceHolder.ConvertToOfResult<Resource>(Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<Interop.Context2>(a, 229, 138), ResponseHelpers.ResourceIndex.ResourceIdYz, 812, 814), '\u0007', '\u0004'), 306, 348), Contracts.AppResources.drawable.check, 958, 989);
            }
            if (ResourceTable.FlagFour) {
                // From here, entries are added through c.AddItem. Each title comes from the
                // context's string resources, and SetIcon is chained onto the returned item.
                c.AddItem(1, Interop.Converter2.FromEnum((System.Enum)CodeConstants.ErrorCode.Code42), 1, (Interop.Codec)((Interop.Context2)a).GetResources().GetString(ResponseHelpers.ResourceIndex.ResourceIdL)).SetIcon(Contracts.AppResources.drawable.phone);
            }
            if (ResourceTable.FlagFive) {
                c.AddItem(1, Interop.Converter2.FromEnum((System.Enum)CodeConstants.ErrorCode.Code40), 1, (Interop.Codec)((Interop.Context2)a).GetResources().GetString(ResponseHelpers.ResourceIndex.ResourceIdNv)).SetIcon(Contracts.AppResources.drawable.information);
            }
            if ((bool)ResourceTable.ToggleFour) {
                c.AddItem(1, Interop.Converter2.FromEnum((System.Enum)CodeConstants.ErrorCode.Code41), 1, (Interop.Codec)((Interop.Context2)a).GetResources().GetString(ResponseHelpers.ResourceIndex.ResourceIdV)).SetIcon(Contracts.AppResources.drawable.information2);
            }
            if (ResourceTable.FlagEight) {
                // The Code125 entry gets no icon.
                c.AddItem(1, Interop.Converter2.FromEnum((System.Enum)CodeConstants.ErrorCode.Code125), 1, (Interop.Codec)((Interop.Context2)a).GetResources().GetString(ResponseHelpers.ResourceIndex.ResourceIdCp));
            }
            if (ResourceTable.FlagSeven) {
                // The Code16 entry passes 0 for both the first and third arguments, where the
                // other direct entries pass 1.
                c.AddItem(0, Interop.Converter2.FromEnum((System.Enum)CodeConstants.ErrorCode.Code16), 0, (Interop.Codec)((Interop.Context2)a).GetResources().GetString(ResponseHelpers.ResourceIndex.ResourceIdNx)).SetIcon(Contracts.AppResources.drawable.outlet);
            }
            return (Flag)true;
        }

        /// <summary>
        /// Tests the picked id against each code in order and runs only the first match. An unknown
        /// id runs nothing, and true is returned in every case. The first ten tests read the id
        /// through ComputeValue and ExtractEnumValue. The last three read it through GetItemId and
        /// Converter2.FromEnum.
        /// </summary>
        internal static Flag DispatchItem(Contracts.Argument a, Contracts.Context c) {
            Interop.Dispatcher d = null;
            if (DataLoadException.ComputeValue<Contracts.Argument>(a, 714, 654) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code22, 308, 334)) {
                HandleNoOpW(c);
            } else if (DataLoadException.ComputeValue<Contracts.Argument>(a, 277, 337) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code126, 170, 208)) {
                // The Code126 entry opens the dialog with a null dispatcher. As a result,
                // ToggleContext.OnDialogClosed skips SendStatus for dialogs opened from here.
                CreateDialog(c, (Interop.Dispatcher)null);
            } else if (DataLoadException.ComputeValue<Contracts.Argument>(a, 186, 254) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code43, 935, 989)) {
                HandleExtraItem(c);
            } else if (DataLoadException.ComputeValue<Contracts.Argument>(a, 710, 642) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code36, 852, 814)) {
                ShowDetails(c);
            } else if (DataLoadException.ComputeValue<Contracts.Argument>(a, 31, 91) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code9, 800, 858)) {
                ShowFallback(c);
            } else if (DataLoadException.ComputeValue<Contracts.Argument>(a, 608, 548) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code137, 735, 677)) {
                ForwardAlert(c);
            } else if (DataLoadException.ComputeValue<Contracts.Argument>(a, 900, 960) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code125, 645, 767)) {
                ShowNotice(c);
            } else if (DataLoadException.ComputeValue<Contracts.Argument>(a, 891, 831) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code39, 369, 267)) {
                PlayBeep(c);
            } else if (DataLoadException.ComputeValue<Contracts.Argument>(a, 904, 972) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code42, 579, 569)) {
                ShowPrimaryMessage(c);
            } else if (DataLoadException.ComputeValue<Contracts.Argument>(a, 7, 67) == Dispatcher.ObjectComparer.ExtractEnumValue<System.Enum>((System.Enum)CodeConstants.ErrorCode.Code40, 374, 268)) {
                // The dispatcher depends on the exact runtime type of c. BaseWindow supplies
                // PageDispatcher and SessionHandler supplies Session. Subclasses fail the equality
                // test, and any other type leaves d null.
                if (ViewAdapter.GetRuntimeType<object>(c, 482, 499) == typeof(BaseWindow)) {
                    d = ((BaseWindow)(object)c).PageDispatcher;
                } else if (((object)c).GetType() == typeof(SessionHandler)) {
                    d = ((SessionHandler)(object)c).Session;
                }
                // Synchronize receives null when neither type matched.
                SessionGateway.Synchronize(c, d, (Flag)false);
            } else if (a.GetItemId() == Interop.Converter2.FromEnum((System.Enum)CodeConstants.ErrorCode.Code41)) {
                NotifyUser(c);
            } else if (a.GetItemId() == Interop.Converter2.FromEnum((System.Enum)CodeConstants.ErrorCode.Code61)) {
                WebFetcher2.Ignore(c);
            } else if (a.GetItemId() == Interop.Converter2.FromEnum((System.Enum)CodeConstants.ErrorCode.Code16)) {
                ShowErrorPrompt(c);
            }

            return (Flag)true;
        }

        /// <summary>
        /// DispatchItem reaches this for Code137, the entry gated by FlagFourteen.
        /// </summary>
        private static void ForwardAlert(Contracts.Context a) {
            ShowAlert(a);
        }

        /// <summary>
        /// ActionBinder captures the context, and binder.Run is wrapped as an action and handed to
        /// Helpers.Release. When it runs, it calls RunWithRetry with both flags true, so both
        /// extraction stages run and the outcome views are shown.
        /// </summary>
        public static void ShowAlert(Contracts.Context a) {var binder = new ActionBinder(){Host = a};
            Helpers.Release<Interop.Dispatcher2>(new Interop.Dispatcher2(new Interop.ActionWrapper(new System.Action(binder.Run))), '4', 30);
        }

        /// <summary>
        /// Returns true only when TextTwo and TextThree are both non-null after the second stage. c
        /// gates the first stage, which extracts TextFour and TextFive and compares numbers. d
        /// controls whether error and up-to-date views appear. TextTwo and TextThree are assigned
        /// only on a match, so values left from an earlier call also count toward a true result.
        /// </summary>
        public static Flag RunWithRetry(Contracts.Context a, Flag c, Flag d) {
            Flag e = ControlHost.ResolveState(false, 656, 703);
            try {
                // f is the platform number that every pattern choice below depends on. The first
                // branch is taken when f is 6 or PlatformFlag is set, the second when f is 4 or
                // 128; any other value keeps the default pattern.
                int f = (int)Latches.GetPlatform<System.OperatingSystem>(SocketHelpers.GetOperatingSystem(783, 884), 545, 'Ɏ');
                string g = WebFetcher2.FetchText(a, ResourceTable.TextSix);
                // A null fetch returns false right away, without an error view, even when d is
                // set.
                if (g == null) {
                    return e;
                }
                if (MiscUtilities.ConvertToBool(c, 'ȫ', 547)) {
                    try {
                        // Default pattern for the first value. It is replaced below depending on
                        // the platform number.
                        Interop.Converter h = RequestFactory.ParseValue<string>(StringHelper.DecodeCachedString(null, 'Û', 649109766, 8), Interop.Converter.DefaultOptions, 51, 58);
                        Flag n = ControlHost.ResolveState(f == 6, 349, 370);
                        // Same short-circuit as elsewhere: when n is already true, PlatformFlag is
                        // not read before the combined value is tested.
                        if (MiscUtilities.ConvertToBool(ViewAdapter.IsTrue(n, 816, 801) ? n : TreeNodeOps.MergeFlags(n, Interop.AppSettings.PlatformFlag, 846, 834), '`', 104)) {
                            h = RequestFactory.ParseValue<string>(Dispatcher.StringTable.DecodeName(2, 450916826, null, null), Interop.Converter.DefaultOptions, 997, 1004);
                        } else if (f == 4 || f == 128) {
                            h = RequestFactory.ParseValue<string>(Dispatcher.StringTable.DecodeName(8, 450916415, null, null), Interop.Converter.DefaultOptions, 294, 303);
                        }
                        // Matches the chosen pattern against the fetched text. Only a successful
                        // result's group 1 is used.
                        Cursor2 i = NativeBridge2.ResolvePair<Interop.Converter, Resource>(h, EndpointParser.ConvertFromString<string>(g, 795, '͊'), 642, 672);
                        if (RequestHelpers.EvaluateState<Cursor2>(i, 'Ƽ', 'ǜ')) {
                            string o = StringHelper.ToText<Resource>(TreeNodeOps.ResolveEntry<Cursor2>(i, 1, 'Ċ', 'ſ'), 231, '¤');
                            // Exactly one trailing character is removed when the text ends with
                            // the decoded suffix, whatever that suffix's length. For example, text
                            // of length 5 keeps its first 4 characters.
                            if (Dispatcher.EndpointComparer.EndsWithText<string, string>(o, StringDecoder3.DecodeString(817424929, 5, typeof(CodeEmitter.StepRunner), 6L), 'Ô', 171)) {
                                o = TransportException.ExtractText<string>(o, 0, ImageHelpers.GetStringLength<string>(o, 'φ', 896) - 1, 'Ϲ', 898);
                            }
                            // TextFour changes only on a match; otherwise the earlier value stays
                            // and is used in the comparison below.
                            ResourceTable.TextFour = o;
                        }

                        // Second pattern, chosen by the same platform rule; its result goes to
                        // TextFive.
                        h = RequestFactory.ParseValue<string>(StringTable.DecodeString(typeof(ControlHost), null, 422491925, 1), Interop.Converter.DefaultOptions, 149, 156);
                        n = ControlHost.ResolveState(f == 6, 578, 621);
                        if (MiscUtilities.ConvertToBool(ViewAdapter.IsTrue(n, 739, 754) ? n : TreeNodeOps.MergeFlags(n, Interop.AppSettings.PlatformFlag, 566, 570), 'ͽ', 885)) {
                            h = RequestFactory.ParseValue<string>(Dispatcher.StringTable.DecodeLabel(1, 'Ö', 11, 1054163581), Interop.Converter.DefaultOptions, 33, 40);
                        } else if (f == 4 || f == 128) {
                            h = RequestFactory.ParseValue<string>(Dispatcher.StringTable.DecodeLabel(0, 'Ì', 2, 1054163488), Interop.Converter.DefaultOptions, 214, 223);
                        }
                        i = NativeBridge2.ResolvePair<Interop.Converter, Resource>(h, EndpointParser.ConvertFromString<string>(g, 305, 'Š'), 876, 846);
                        if (RequestHelpers.EvaluateState<Cursor2>(i, 'Ͷ', '̖')) {
                            string r = StringHelper.ToText<Resource>(TreeNodeOps.ResolveEntry<Cursor2>(i, 1, '̓', '̶'), 954, 'Ϲ');
                            if (Dispatcher.EndpointComparer.EndsWithText<string, string>(r, StringDecoder3.DecodeString(817424940, 8, typeof(ArchiveReader), 12L), 'P', 47)) {
                                r = TransportException.ExtractText<string>(r, 0, ImageHelpers.GetStringLength<string>(r, 'ˍ', 651) - 1, 'Ú', 161);
                            }
                            ResourceTable.TextFive = r;
                        }

                        // j is the Content of a separate request to a decoded address, made with
                        // fresh Options and converted to text.
                        string j = StringHelper.ToText<Resource>(Dispatcher.RequestComparer.Evaluate<Resource, Interop.Options, object>(new Interop.Options(), EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(0, null, 1138035179), 3, 'R'), null, 1001, '\u038D').Content, 857, '̚');
                        // head is the text before the first occurrence of one decoded separator.
                        string head = Dispatcher.StringTable.SplitStrings<string>(j, new string[] { StringDecoder.LookupPrimary(7, null, 1138034704) }, System.StringSplitOptions.None, '`', 62)[0];
                        // Index 1 throws when the separator is absent. The catch below then skips
                        // the comparison and shows the error when d is set.
                        string tail = Dispatcher.StringTable.SplitStrings<string>(j, new string[] { StringDecoder.LookupPrimary(3, null, 1138034708) }, System.StringSplitOptions.None, 'Ġ', 382)[1];
                        // j is rebuilt as head, the second separator, then tail. tail ends at the
                        // next occurrence of that separator, so anything after it is dropped.
                        j = NativeBridge2.MethodComparer.ConcatKeys<string, string, string>(head, StringDecoder.LookupPrimary(3, null, 1138034708), tail, 508, 'Ǻ');

                        // Both numbers are scaled by 100 and truncated by the int cast. "1.25"
                        // gives 125 and "1.2" gives 120, so an update is shown. "1.234" gives 123,
                        // which equals "1.23", so no update is shown.
                        int l = (int)(Dispatcher.ObjectComparer.ParseDouble<string>(j, 270, 264) * 100d);
                        // TextFour is shown with TextFive only when its scaled value is strictly
                        // greater. With equal or smaller values, the up-to-date view appears only
                        // when d is set.
                        if ((int)(Dispatcher.ObjectComparer.ParseDouble<string>(ResourceTable.TextFour, 808, 814) * 100d) > l) {
                            ShowUpdateAvailable(a, ResourceTable.TextFour, ResourceTable.TextFive);
                        } else if (MiscUtilities.ConvertToBool(d, '͐', 856)) {
                            ShowUpToDate(a, j);
                        }
                    } catch (System.Exception z) {
                        // A failure anywhere in the first stage (pattern, request, split or parse)
                        // shows an error only when d is set. The second stage still runs
                        // afterwards.
                        if ((bool)d) {
                            ShowUpdateError(a, z);
                        }
                    }
                }
                // The second stage runs whether or not c is set. Its exceptions are swallowed even
                // when d is set, and e then stays false.
                try {
                    Interop.Converter pattern = RequestFactory.ParseValue<string>(StringDecoder2.DecodeString(1479466170, 5, typeof(StringTable.drawable)), Interop.Converter.DefaultOptions, 788, 797);
                    Flag n = ControlHost.ResolveState(f == 6, 653, 674);
                    if (MiscUtilities.ConvertToBool(ViewAdapter.IsTrue(n, 267, 282) ? n : TreeNodeOps.MergeFlags(n, Interop.AppSettings.PlatformFlag, 726, 730), 'ʹ', 892)) {
                        pattern = RequestFactory.ParseValue<string>(StringDecoder2.DecodeString(1479465797, 7, typeof(CodeConstants.ErrorCode)), Interop.Converter.DefaultOptions, 541, 532);
                    } else if (f == 4 || f == 128) {
                        pattern = Interop.Converter.Create(StringDecoder3.DecodeString(817425543, 1, typeof(ServiceRegistry), 12L), Interop.Converter.DefaultOptions);
                    }
                    // The fetched text is matched as a Resource. Group 1 becomes TextTwo after the
                    // same one-character trim.
                    Cursor2 w = pattern.Match((Resource)g);
                    if (w.Succeeded()) {
                        string x = (string)w.GetGroup(1);
                        if (x.EndsWith(StringDecoder3.DecodeString(817424931, 7, typeof(ResourceLoader.ResultNotifier), 2L))) {
                            x = x.Substring(0, x.Length - 1);
                        }
                        ResourceTable.TextTwo = x;
                    }

                    pattern = Interop.Converter.Create(StringDecoder.LookupSecondary(2, 1186527327, 0), Interop.Converter.DefaultOptions);
                    // This choice applies the same platform rule through the Flag || operator
                    // instead of ConvertToBool.
                    n = (Flag)(f == 6);
                    Flag mac = n || Interop.AppSettings.PlatformFlag;
                    if (mac) {
                        pattern = Interop.Converter.Create(StringDecoder.LookupSecondary(0, 1186527303, 18), Interop.Converter.DefaultOptions);
                    } else if (f == 4 || f == 128) {
                        pattern = Interop.Converter.Create(Dispatcher.StringTable.DecodeLabel(6, 'á', 10, 1054163650), Interop.Converter.DefaultOptions);
                    }
                    w = pattern.Match((Resource)g);
                    if (w.Succeeded()) {
                        string y = (string)w.GetGroup(1);
                        if (y.EndsWith(StringDecoder3.DecodeString(817424931, 7, typeof(PageBuilder.ApplyHandler), 0L))) {
                            y = y.Substring(0, y.Length - 1);
                        }
                        ResourceTable.TextThree = y;
                    }

                    // The only place e becomes true.
                    if (ResourceTable.TextTwo != null && ResourceTable.TextThree != null) {
                        e = (Flag)true;
                    }
                } catch (System.Exception) {
                }
            }
            catch (System.Exception z) {
                // Reached only by failures outside the inner try blocks, such as the platform
                // lookup or the fetch, so e is still false here.
                if ((bool)d) {
                    ShowUpdateError(a, z);
                }
            }
            return e;
        }

        /// <summary>
        /// Builds a simple view from three decoded strings with no owning context. LogAction is
        /// created from the shared Instance on first use and reused afterwards, and its target
        /// method has an empty body.
        /// </summary>
        private static void ShowUpdateError(Contracts.Context a, System.Exception c) {if (DelegateCache.LogAction == null) {DelegateCache.LogAction = DelegateCache.Instance.OnException;}
            PageBuilder.BuildSimpleView(EndpointParser.ConvertFromString<string>(StringTables.DecodeString(8, 59369509, 'Ù', 1), 169, 'ø'), EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(6, 1186527397, 29), 882, '̣'), (Contracts.Context)null, EndpointParser.ConvertFromString<string>(StringDecoder2.DecodeString(1479465829, 6, typeof(StringDecoder3)), 519, 'ɖ'), new Contracts.EventRouter.Action2(DelegateCache.LogAction), (Flag)true);
        }

        /// <summary>
        /// The message text is a decoded prefix, then c, then a decoded piece that is itself
        /// produced with c as an argument. MessageAction is cached in the same way as LogAction.
        /// </summary>
        private static void ShowUpToDate(Contracts.Context a, string c) {if (DelegateCache.MessageAction == null) {DelegateCache.MessageAction = DelegateCache.Instance.OnMessage;}
            PageBuilder.BuildSimpleView(EndpointParser.ConvertFromString<string>(StringTables.DecodeString(3, 59369518, ')', 0), 644, '˕'), EndpointParser.ConvertFromString<string>(NativeBridge2.MethodComparer.ConcatKeys<string, string, string>(Dispatcher.StringTable.DecodeLabel(2, '\u0017', 4, 1054163682), c, StringDecoder.LookupPrimary(5, c, 1138036196), 194, 'Ä'), 298, 'Ż'), (Contracts.Context)null, (Resource)StringDecoder2.DecodeString(1479465827, 0, typeof(DownloadDialog.SharedCallbacks)), new Contracts.EventRouter.Action2(DelegateCache.MessageAction), (Flag)true);
        }

        /// <summary>
        /// MessageContext captures the context and d, so the first button later opens d through
        /// ShowText. The second button uses DetailsAction, which is created on first use with ??=
        /// and then reused.
        /// </summary>
        private static void ShowUpdateAvailable(Contracts.Context a, string c, string d) {
            var message = new MessageContext(){Context = a, Text = d, };
            // The binding text is built as a decoded prefix, then c, then a decoded suffix.
            var n_p_x = new Interop.EventBinding(NativeBridge2.MethodComparer.ConcatKeys<string, string, string>(StringDecoder.LookupSecondary(8, 1186527446, 13), c, StringTables.DecodeString(1, 59369481, '\u009B', 11), 898, '΄'));
            PageBuilder.BuildButtonRow(EndpointParser.ConvertFromString<string>(StringDecoder.LookupSecondary(0, 1186527478, 31), 700, '˭'), n_p_x, message.Context, Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<Interop.Context2>(message.Context, 696, 727), ResponseHelpers.ResourceIndex.ResourceIdXy, 479, 477), new Contracts.EventRouter.Action2(new System.Action<object>(message.ShowText)), ((Interop.Context2)message.Context).GetResources().GetString(ResponseHelpers.ResourceIndex.ResourceIdTr), new Contracts.EventRouter.Action2(DelegateCache.DetailsAction ?? (DelegateCache.DetailsAction = new System.Action<object>(DelegateCache.Instance.OnDetails))), (Flag)true);
        }

        /// <summary>
        /// DispatchItem reaches this for Code42, the entry added when FlagFour is set.
        /// </summary>
        internal static void ShowPrimaryMessage(Contracts.Context a) {
            WebFetcher2.OpenUrl(a, ResourceTable.FooterText);
        }

        /// <summary>
        /// Builds the main page from the resource string ResourceIdV, InfoText and the context.
        /// DispatchItem reaches this for Code41.
        /// </summary>
        internal static void NotifyUser(Contracts.Context a) {
            PageBuilder.BuildMainPage(Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<Interop.Context2>(a, 851, 828), ResponseHelpers.ResourceIndex.ResourceIdV, 408, 410), ResourceTable.InfoText, a);
        }

        /// <summary>
        /// DispatchItem reaches this for Code36.
        /// </summary>
        internal static void ShowDetails(Contracts.Context a) {
            ShowComposedMessage(a);
        }

        /// <summary>
        /// Empty body, so picking Code22 has no effect.
        /// </summary>
        internal static void HandleNoOpW(Contracts.Context a) {
        }

        internal static void HandleNoOpG(Contracts.Context a) {
        }

        /// <summary>
        /// Shows a cancelable single-choice list. ToggleContext keeps the owner and c for the
        /// callbacks: a pick goes to OnDialogOpened and closing goes to OnDialogClosed. The dialog
        /// is shown before it is returned.
        /// </summary>
        internal static Contracts.IWidgetHost CreateDialog(Contracts.Context a, Interop.Dispatcher c) {
            var state = new ToggleContext(){Owner = a, Items = c};
            Interop.ItemList<Interop.Codec> columns = PageBuilder.CreateColumns();
            // ToArray is given a presized array of Size() elements, so the list's columns are
            // copied in order.
            Interop.Codec[] items = columns.ToArray(new Interop.Codec[columns.Size()]);
            Contracts.IWidgetHost.Assembler builder = new Contracts.IWidgetHost.Assembler((Interop.Context2)state.Owner);
            builder.SetTitle(StringHelper.ToText<Resource>(Dispatcher.EndpointComparer.ResolveValue<Interop.Binding>(StateMachineHelpers.ResolveHandle<Interop.Context2>(state.Owner, 116, 27), ResponseHelpers.ResourceIndex.ResourceIdG, 608, 610), 453, 'Ɔ'));
            // The preselected index is parsed from the owner's title handle.
            int selected = PageBuilder.ParseFlag(PageBuilder.CreateTitleHandle(state.Owner));
            builder.SetItems(items, selected, new Contracts.EventRouter.Action2(new System.Action<object>(state.OnDialogOpened)));
            // The casts below require the built host to be both a DialogWindow and a Context; any
            // other type throws InvalidCastException.
            Contracts.IWidgetHost dialog = builder.Build();
            ((Contracts.DialogWindow)dialog).SetCancelable(ControlHost.ResolveState(true, 609, 590));
            ((Contracts.DialogWindow)dialog).SetClosedHandler(new Contracts.EventRouter.Registration(new System.EventHandler(state.OnDialogClosed)));
            ((Contracts.Context)dialog).Show();
            return dialog;
        }

        private sealed partial class ActionBinder {
            /// <summary>
            /// Host must be set before Run is invoked, because Run passes it to RunWithRetry as is.
            /// </summary>
            public Contracts.Context Host;
            public ActionBinder() {
            }
            internal void Run() {
                // Both flags true: the first stage runs, and the up-to-date and error views are
                // shown.
                ActionHelpers.RunWithRetry(Host, ControlHost.ResolveState(true, 760, 727), ControlHost.ResolveState(true, 75, 100));
            }
        }
        [System.Serializable]
        private sealed partial class DelegateCache {
            /// <summary>
            /// Static delegates, null until first needed and then shared by all later calls.
            /// Instance is their single target.
            /// </summary>
            public static System.Action<object> LogAction;
            public static System.Action<object> MessageAction;
            public static System.Action<object> DetailsAction;
            public static readonly ActionHelpers.DelegateCache Instance = new ActionHelpers.DelegateCache();
            public DelegateCache() {
            }
            internal void OnException(object a) {
            }
            internal void OnMessage(object a) {
            }
            internal void OnDetails(object a) {
            }
        }
        internal sealed partial class MessageContext {
            /// <summary>
            /// Context and Text are read only when the button callback fires, so they must be set
            /// before it fires.
            /// </summary>
            public Contracts.Context Context;
            public string Text;
            public MessageContext() {
            }
            /// <summary>
            /// The argument is ignored; the stored Text is opened with the stored Context.
            /// </summary>
            internal void ShowText(object a) {
                WebFetcher2.OpenUrl(this.Context, EndpointParser.ConvertFromString<string>(Text, 435, 'Ǣ'));
            }
        }
        internal sealed partial class ToggleContext {
            public Contracts.Context Owner;
            public Interop.Dispatcher Items;
            public ToggleContext() {
            }
            /// <summary>
            /// Acts only when the toggle is active; otherwise the dialog stays open. It reads the
            /// chosen index, writes a false flag under a decoded key and commits it, then maps the
            /// index to a message d. It rebinds the language only when d differs from the default
            /// text's first two characters, and dismisses the parent dialog in both cases.
            /// </summary>
            internal void OnDialogOpened(object a) {
                Contracts.IReadable c = (Contracts.IReadable)a;
                if (WidgetHelpers.IsToggleActive<Gtk.ToggleButton>(c, 729, 655)) {
                    int i = NativeBridge2.ReadCount<Contracts.IReadable>(c, 155, 132);
                    Contracts.HandleSource.Handle j = NativeBridge.ResolveHandle<Contracts.HandleSource>(ProtocolHelpers.WrapHandle<Interop.Context2>(this.Owner, 'Ô', 157), 341, 316);
                    // The flag is written and committed before the comparison, so it is stored
                    // even when no rebind follows.
                    j.PutFlag(EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(6, null, 1138035415), 433, 'Ǡ'), ControlHost.ResolveState(false, 434, 413));
                    j.Commit();
                    Resource d = PageBuilder.GetMessage(i);
                    // Slice(0, 2) keeps the first two characters; a default text of "abcd"
                    // compares as "ab".
                    if ((bool)!d.Matches((object)TreeNodeOps.CreateDefaultHandle(817, 818).ToText().Slice(0, 2))) {
                        PageBuilder.BindHandle(this.Owner, new App.Core.LanguageTag((string)d), (Flag)true);
                    }
                    ((Contracts.DialogWindow)(Contracts.IWidgetHost)(object)c.Parent).Dismiss();
                }
            }
            /// <summary>
            /// Items is null for dialogs opened through DispatchItem, so SendStatus runs only when
            /// a dispatcher was supplied.
            /// </summary>
            internal void OnDialogClosed(object a, System.EventArgs c) {
            if ((object)Items != null) PageBuilder.SendStatus(Items, CodeConstants.ValueJ);
            }
        }
    }
}
