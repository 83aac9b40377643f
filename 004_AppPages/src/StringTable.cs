/*
 * Holds named integer values in nested static classes (style, anim, array, drawable, id, layout,
 * MenuResources, raw, xml and Keys), which callers read as StringTable.category.name. Nothing here
 * computes or looks anything up. Each value is a literal, set either by a field initializer
 * (style, MenuResources) or by the class's own static constructor, which the runtime runs once
 * before the first access to that class. Each nested class initializes on its own, so reading one
 * never runs another's constructor. The fields are public, static and not readonly, so any code
 * can overwrite them, and every later reader then sees the new number.
 */
namespace App.Pages
{
    public static partial class StringTable
    {
        public static partial class style
        {
            /// <summary>
            /// Set by a field initializer, not a static constructor. Without a static constructor
            /// the runtime may assign it at any moment before its first read. It is the only member
            /// of style. Its value, 2131231019, is the same number that Keys.bn receives.
            /// drawable.transparent, which differs only in case, holds 2130837679. A comparison by
            /// value therefore cannot tell style.Transparent from Keys.bn.
            /// </summary>
            public static int Transparent = 2131231019;
        }

        public static partial class anim
        {
            /// <summary>
            /// Each of these ten fields stays 0 until the static constructor below assigns it. Code
            /// outside the class never sees that 0, because any outside access runs the constructor
            /// first. Because they are fields and not const, they cannot be case labels in a switch
            /// or attribute arguments, since C# requires compile-time constants there. Callers have
            /// to compare them with if statements or keep them in a dictionary instead.
            /// </summary>
            public static int abc_fade_in;
            public static int abc_fade_out;
            public static int abc_grow_fade_in_from_bottom;
            public static int abc_popup_enter;
            public static int abc_popup_exit;
            public static int abc_shrink_fade_out_from_bottom;
            public static int abc_slide_in_bottom;
            public static int abc_slide_in_top;
            public static int abc_slide_out_bottom;
            public static int abc_slide_out_top;

            /// <summary>
            /// Assigns the ten anim values as a run of consecutive integers from 2130968576 to
            /// 2130968585, in the same alphabetical order as the declarations above. Adding a field
            /// between two existing ones would need either a number outside that run or a shift of
            /// every later value. After such a shift, any caller that stored an old number would no
            /// longer match the name it came from.
            /// </summary>
            static anim()
            {
                // abc_fade_in takes the first number of the run. abc_fade_out, declared next, gets
                // 2130968577, and each later statement adds one more.
                abc_fade_in = 2130968576;
                abc_fade_out = 2130968577;
                abc_grow_fade_in_from_bottom = 2130968578;
                abc_popup_enter = 2130968579;
                abc_popup_exit = 2130968580;
                abc_shrink_fade_out_from_bottom = 2130968581;
                abc_slide_in_bottom = 2130968582;
                abc_slide_in_top = 2130968583;
                abc_slide_out_bottom = 2130968584;
                // abc_slide_out_top, declared last, receives the highest anim value, 2130968585,
                // which is the first value plus nine.
                abc_slide_out_top = 2130968585;
            }
        }

        public static partial class array
        {
            /// <summary>
            /// The 38 array fields form 19 pairs that share a stem, one name ending in Array and
            /// one in Values. notificationOpenArray and notificationOpenValues follow the same
            /// pattern under a different prefix. In the constructor below, every Values field gets
            /// exactly one more than its Array partner. The two numbers of a pair therefore differ
            /// by one, as long as that pairing is kept whenever numbers change.
            /// </summary>
            public static int listAutoRetryIntervalArray;
            public static int listAutoRetryIntervalValues;
            public static int listAutoRetryTrialsArray;
            public static int listAutoRetryTrialsValues;
            /// <summary>
            /// The Lite pairs sit next to their plain stems in this alphabetical list but not in
            /// value. listBufferSizeArray is 2131623958, while listBufferSizeLiteArray is
            /// 2131623962, four higher. The listChunkLite pair, at 2131623960 and 2131623961, falls
            /// between them.
            /// </summary>
            public static int listBufferSizeArray;
            public static int listBufferSizeLiteArray;
            public static int listBufferSizeLiteValues;
            public static int listBufferSizeValues;
            public static int listChunkArray;
            public static int listChunkLiteArray;
            public static int listChunkLiteValues;
            public static int listChunkValues;
            public static int listCompletionArray;
            public static int listCompletionValues;
            public static int listConnTimeoutArray;
            public static int listConnTimeoutValues;
            public static int listDownArray;
            public static int listDownPlusArray;
            public static int listDownPlusValues;
            public static int listDownValues;
            public static int listExitArray;
            public static int listExitValues;
            public static int listModeArray;
            public static int listModeValues;
            public static int listOverwriteArray;
            public static int listOverwriteValues;
            public static int listPrioArray;
            public static int listPrioValues;
            public static int listSpeedArray;
            public static int listSpeedValues;
            public static int listThumbnailQualityArray;
            public static int listThumbnailQualityValues;
            public static int listThumbnailSizeArray;
            public static int listThumbnailSizeValues;
            public static int listUserAgentArray;
            public static int listUserAgentValues;
            public static int notificationOpenArray;
            public static int notificationOpenValues;

            /// <summary>
            /// Assigns the 38 array values, which together fill every integer from 2131623936 to
            /// 2131623973 with no gap and no repeat. The statements follow the alphabetical
            /// declaration order, not numeric order, so the sequence jumps around.
            /// listAutoRetryIntervalArray, the first statement, gets 2131623966, while the lowest
            /// number goes to the last pair. Finding a free number therefore means checking the
            /// whole range, not just the last line.
            /// </summary>
            static array()
            {
                // Worked pair: listAutoRetryIntervalArray is 2131623966 and
                // listAutoRetryIntervalValues on the next line is 2131623967, one higher. The
                // AutoRetryTrials pair continues directly at 2131623968 and 2131623969, so these
                // four statements happen to be numerically consecutive too.
                listAutoRetryIntervalArray = 2131623966;
                listAutoRetryIntervalValues = 2131623967;
                listAutoRetryTrialsArray = 2131623968;
                listAutoRetryTrialsValues = 2131623969;
                listBufferSizeArray = 2131623958;
                listBufferSizeLiteArray = 2131623962;
                listBufferSizeLiteValues = 2131623963;
                listBufferSizeValues = 2131623959;
                // listChunkArray and listChunkValues take 2131623956 and 2131623957. These are the
                // two numbers just below listBufferSizeArray, even though the Chunk lines come
                // after the BufferSize lines here.
                listChunkArray = 2131623956;
                listChunkLiteArray = 2131623960;
                listChunkLiteValues = 2131623961;
                listChunkValues = 2131623957;
                listCompletionArray = 2131623946;
                listCompletionValues = 2131623947;
                listConnTimeoutArray = 2131623964;
                listConnTimeoutValues = 2131623965;
                listDownArray = 2131623954;
                listDownPlusArray = 2131623950;
                listDownPlusValues = 2131623951;
                listDownValues = 2131623955;
                // listExitArray and listExitValues take 2131623938 and 2131623939, the two numbers
                // right after the notificationOpen pair. They still appear near the middle of this
                // block, because their names sort there.
                listExitArray = 2131623938;
                listExitValues = 2131623939;
                listModeArray = 2131623940;
                listModeValues = 2131623941;
                listOverwriteArray = 2131623942;
                listOverwriteValues = 2131623943;
                listPrioArray = 2131623952;
                listPrioValues = 2131623953;
                listSpeedArray = 2131623948;
                listSpeedValues = 2131623949;
                listThumbnailQualityArray = 2131623972;
                listThumbnailQualityValues = 2131623973;
                listThumbnailSizeArray = 2131623970;
                listThumbnailSizeValues = 2131623971;
                listUserAgentArray = 2131623944;
                listUserAgentValues = 2131623945;
                // notificationOpenArray receives 2131623936, the lowest array value, and its
                // Values partner receives 2131623937. Both statements come last only because their
                // names sort after all the list-prefixed ones.
                notificationOpenArray = 2131623936;
                notificationOpenValues = 2131623937;
            }
        }

        public static partial class drawable
        {
            /// <summary>
            /// The 176 drawable fields are declared in ordinal alphabetical order, which sorts
            /// digits as text. num10 comes between num1 and num2, and save2_32x32 precedes
            /// save_32x32 because the digit sorts before the underscore. This ordering matters
            /// because the constructor hands out numbers in the same order. A name's place in the
            /// list, not the digits inside it, decides its value.
            /// </summary>
            public static int abc_ab_share_pack_mtrl_alpha;
            public static int abc_btn_borderless_material;
            public static int abc_btn_check_material;
            public static int abc_btn_check_to_on_mtrl_000;
            public static int abc_btn_check_to_on_mtrl_015;
            public static int abc_btn_default_mtrl_shape;
            public static int abc_btn_radio_material;
            public static int abc_btn_radio_to_on_mtrl_000;
            public static int abc_btn_radio_to_on_mtrl_015;
            public static int abc_btn_rating_star_off_mtrl_alpha;
            public static int abc_btn_rating_star_on_mtrl_alpha;
            public static int abc_btn_switch_to_on_mtrl_00001;
            public static int abc_btn_switch_to_on_mtrl_00012;
            public static int abc_cab_background_internal_bg;
            public static int abc_cab_background_top_material;
            public static int abc_cab_background_top_mtrl_alpha;
            public static int abc_dialog_material_background_dark;
            public static int abc_dialog_material_background_light;
            public static int abc_edit_text_material;
            public static int abc_ic_ab_back_mtrl_am_alpha;
            public static int abc_ic_clear_mtrl_alpha;
            public static int abc_ic_commit_search_api_mtrl_alpha;
            public static int abc_ic_go_search_api_mtrl_alpha;
            public static int abc_ic_menu_copy_mtrl_am_alpha;
            public static int abc_ic_menu_cut_mtrl_alpha;
            public static int abc_ic_menu_moreoverflow_mtrl_alpha;
            public static int abc_ic_menu_paste_mtrl_am_alpha;
            public static int abc_ic_menu_selectall_mtrl_alpha;
            public static int abc_ic_menu_share_mtrl_alpha;
            public static int abc_ic_search_api_mtrl_alpha;
            public static int abc_ic_voice_search_api_mtrl_alpha;
            public static int abc_item_background_holo_dark;
            public static int abc_item_background_holo_light;
            public static int abc_list_divider_mtrl_alpha;
            public static int abc_list_focused_holo;
            public static int abc_list_longpressed_holo;
            public static int abc_list_pressed_holo_dark;
            public static int abc_list_pressed_holo_light;
            public static int abc_list_selector_background_transition_holo_dark;
            public static int abc_list_selector_background_transition_holo_light;
            public static int abc_list_selector_disabled_holo_dark;
            public static int abc_list_selector_disabled_holo_light;
            public static int abc_list_selector_holo_dark;
            public static int abc_list_selector_holo_light;
            public static int abc_menu_hardkey_panel_mtrl_mult;
            public static int abc_popup_background_mtrl_mult;
            public static int abc_ratingbar_full_material;
            public static int abc_spinner_mtrl_am_alpha;
            public static int abc_spinner_textfield_background_material;
            public static int abc_switch_thumb_material;
            public static int abc_switch_track_mtrl_alpha;
            public static int abc_tab_indicator_material;
            public static int abc_tab_indicator_mtrl_alpha;
            public static int abc_text_cursor_mtrl_alpha;
            public static int abc_textfield_activated_mtrl_alpha;
            public static int abc_textfield_default_mtrl_alpha;
            public static int abc_textfield_search_activated_mtrl_alpha;
            public static int abc_textfield_search_default_mtrl_alpha;
            public static int abc_textfield_search_material;
            /// <summary>
            /// From accounts onward the names no longer carry the abc_ prefix. The values still
            /// continue the same single run, so accounts gets 2130837563, one past
            /// abc_textfield_search_material.
            /// </summary>
            public static int accounts;
            public static int black;
            public static int cast_ic_notification_0;
            public static int cast_ic_notification_1;
            public static int cast_ic_notification_2;
            public static int cast_ic_notification_connecting;
            public static int cast_ic_notification_on;
            public static int common_full_open_on_phone;
            public static int common_ic_googleplayservices;
            public static int common_signin_btn_icon_dark;
            public static int common_signin_btn_icon_disabled_dark;
            public static int common_signin_btn_icon_disabled_focus_dark;
            public static int common_signin_btn_icon_disabled_focus_light;
            public static int common_signin_btn_icon_disabled_light;
            public static int common_signin_btn_icon_focus_dark;
            public static int common_signin_btn_icon_focus_light;
            public static int common_signin_btn_icon_light;
            public static int common_signin_btn_icon_normal_dark;
            public static int common_signin_btn_icon_normal_light;
            public static int common_signin_btn_icon_pressed_dark;
            public static int common_signin_btn_icon_pressed_light;
            public static int common_signin_btn_text_dark;
            public static int common_signin_btn_text_disabled_dark;
            public static int common_signin_btn_text_disabled_focus_dark;
            public static int common_signin_btn_text_disabled_focus_light;
            public static int common_signin_btn_text_disabled_light;
            public static int common_signin_btn_text_focus_dark;
            public static int common_signin_btn_text_focus_light;
            public static int common_signin_btn_text_light;
            public static int common_signin_btn_text_normal_dark;
            public static int common_signin_btn_text_normal_light;
            public static int common_signin_btn_text_pressed_dark;
            public static int common_signin_btn_text_pressed_light;
            public static int custom_ad_view;
            public static int download_big;
            public static int download_progress;
            public static int download_small;
            public static int download_small_old;
            public static int empty;
            public static int folder;
            public static int folder_apps;
            public static int folder_docs;
            public static int folder_movies;
            public static int folder_music;
            public static int folder_pics;
            public static int folder_plain;
            public static int go_32x32;
            public static int go_48x48;
            public static int ic_launcher;
            public static int ic_media_back;
            public static int ic_media_next;
            public static int ic_menu_forward;
            public static int ic_menu_refresh;
            public static int ic_menu_star;
            public static int ic_plusone_medium_off_client;
            public static int ic_plusone_small_off_client;
            public static int ic_plusone_standard_off_client;
            public static int ic_plusone_tall_off_client;
            public static int icon;
            public static int logo;
            public static int main_head_selector;
            public static int notification_template_icon_bg;
            /// <summary>
            /// num0 to num10 are eleven separate fields, not an array, so code cannot index them by
            /// a number. It has to name each one or build its own mapping from a digit to the
            /// field.
            /// </summary>
            public static int num0;
            public static int num1;
            public static int num10;
            public static int num2;
            public static int num3;
            public static int num4;
            public static int num5;
            public static int num6;
            public static int num7;
            public static int num8;
            public static int num9;
            public static int plastic;
            public static int powered_by_google_dark;
            public static int powered_by_google_light;
            public static int round_button;
            public static int save2_32x32;
            public static int save2_48x48;
            public static int save_32x32;
            public static int save_48x48;
            public static int settings;
            public static int settings_48x48;
            public static int star_32x32;
            public static int star_48x48;
            public static int stop_32x32;
            public static int stop_48x48;
            public static int stop_big;
            public static int stop_small;
            public static int td_download_complete_32x32;
            public static int td_download_complete_64x64;
            public static int td_download_failed_32x32;
            public static int td_download_failed_64x64;
            public static int td_download_pending_32x32;
            public static int td_download_pending_64x64;
            public static int td_service_32x32;
            public static int td_upload_complete_32x32;
            public static int td_upload_complete_64x64;
            public static int td_upload_failed_32x32;
            public static int td_upload_failed_64x64;
            public static int td_upload_pending_32x32;
            public static int td_upload_pending_64x64;
            public static int tdm_plus_64x64;
            public static int tdm_plus_92x92;
            public static int tdownloader;
            public static int tdownloader_64x64;
            public static int tdownloader_beta_32x32;
            public static int tdownloader_beta_38x38;
            public static int tdownloader_beta_64x64;
            public static int tdownloader_lite_64x64;
            public static int transparent;
            public static int turbo_114;
            public static int turbo_512x512;
            public static int upgrade;
            public static int upload_progress;
            public static int upload_small;
            public static int upload_small_old;

            /// <summary>
            /// Assigns all 176 drawable values. Apart from two names, the values start at
            /// 2130837504 and rise by exactly one per statement in declaration order, ending at
            /// 2130837677 for upload_small_old. The two exceptions, notification_template_icon_bg
            /// and transparent, sit at their alphabetical place but receive 2130837678 and
            /// 2130837679, the two numbers after the run. The blank lines every five statements
            /// only group the text and change nothing.
            /// </summary>
            static drawable()
            {
                // abc_ab_share_pack_mtrl_alpha takes 2130837504, the lowest drawable value and the
                // start of the consecutive run.
                abc_ab_share_pack_mtrl_alpha = 2130837504;
                abc_btn_borderless_material = 2130837505;
                abc_btn_check_material = 2130837506;
                abc_btn_check_to_on_mtrl_000 = 2130837507;
                abc_btn_check_to_on_mtrl_015 = 2130837508;

                abc_btn_default_mtrl_shape = 2130837509;
                abc_btn_radio_material = 2130837510;
                abc_btn_radio_to_on_mtrl_000 = 2130837511;
                abc_btn_radio_to_on_mtrl_015 = 2130837512;
                abc_btn_rating_star_off_mtrl_alpha = 2130837513;

                abc_btn_rating_star_on_mtrl_alpha = 2130837514;
                abc_btn_switch_to_on_mtrl_00001 = 2130837515;
                abc_btn_switch_to_on_mtrl_00012 = 2130837516;
                abc_cab_background_internal_bg = 2130837517;
                abc_cab_background_top_material = 2130837518;

                abc_cab_background_top_mtrl_alpha = 2130837519;
                abc_dialog_material_background_dark = 2130837520;
                abc_dialog_material_background_light = 2130837521;
                abc_edit_text_material = 2130837522;
                abc_ic_ab_back_mtrl_am_alpha = 2130837523;

                abc_ic_clear_mtrl_alpha = 2130837524;
                abc_ic_commit_search_api_mtrl_alpha = 2130837525;
                abc_ic_go_search_api_mtrl_alpha = 2130837526;
                abc_ic_menu_copy_mtrl_am_alpha = 2130837527;
                abc_ic_menu_cut_mtrl_alpha = 2130837528;

                abc_ic_menu_moreoverflow_mtrl_alpha = 2130837529;
                abc_ic_menu_paste_mtrl_am_alpha = 2130837530;
                abc_ic_menu_selectall_mtrl_alpha = 2130837531;
                abc_ic_menu_share_mtrl_alpha = 2130837532;
                abc_ic_search_api_mtrl_alpha = 2130837533;

                abc_ic_voice_search_api_mtrl_alpha = 2130837534;
                abc_item_background_holo_dark = 2130837535;
                abc_item_background_holo_light = 2130837536;
                abc_list_divider_mtrl_alpha = 2130837537;
                abc_list_focused_holo = 2130837538;

                abc_list_longpressed_holo = 2130837539;
                abc_list_pressed_holo_dark = 2130837540;
                abc_list_pressed_holo_light = 2130837541;
                abc_list_selector_background_transition_holo_dark = 2130837542;
                abc_list_selector_background_transition_holo_light = 2130837543;

                abc_list_selector_disabled_holo_dark = 2130837544;
                abc_list_selector_disabled_holo_light = 2130837545;
                abc_list_selector_holo_dark = 2130837546;
                abc_list_selector_holo_light = 2130837547;
                abc_menu_hardkey_panel_mtrl_mult = 2130837548;

                abc_popup_background_mtrl_mult = 2130837549;
                abc_ratingbar_full_material = 2130837550;
                abc_spinner_mtrl_am_alpha = 2130837551;
                abc_spinner_textfield_background_material = 2130837552;
                abc_switch_thumb_material = 2130837553;

                abc_switch_track_mtrl_alpha = 2130837554;
                abc_tab_indicator_material = 2130837555;
                abc_tab_indicator_mtrl_alpha = 2130837556;
                abc_text_cursor_mtrl_alpha = 2130837557;
                abc_textfield_activated_mtrl_alpha = 2130837558;

                abc_textfield_default_mtrl_alpha = 2130837559;
                abc_textfield_search_activated_mtrl_alpha = 2130837560;
                abc_textfield_search_default_mtrl_alpha = 2130837561;
                abc_textfield_search_material = 2130837562;
                accounts = 2130837563;

                black = 2130837564;
                // cast_ic_notification_0 to cast_ic_notification_2 take 2130837565 to 2130837567
                // in digit order, because single digits sort as expected. The mismatch between
                // digit and value seen in the num fields only appears once a name has two digits,
                // as num10 does.
                cast_ic_notification_0 = 2130837565;
                cast_ic_notification_1 = 2130837566;
                cast_ic_notification_2 = 2130837567;
                cast_ic_notification_connecting = 2130837568;

                cast_ic_notification_on = 2130837569;
                common_full_open_on_phone = 2130837570;
                common_ic_googleplayservices = 2130837571;
                common_signin_btn_icon_dark = 2130837572;
                common_signin_btn_icon_disabled_dark = 2130837573;

                common_signin_btn_icon_disabled_focus_dark = 2130837574;
                common_signin_btn_icon_disabled_focus_light = 2130837575;
                common_signin_btn_icon_disabled_light = 2130837576;
                common_signin_btn_icon_focus_dark = 2130837577;
                common_signin_btn_icon_focus_light = 2130837578;

                common_signin_btn_icon_light = 2130837579;
                common_signin_btn_icon_normal_dark = 2130837580;
                common_signin_btn_icon_normal_light = 2130837581;
                common_signin_btn_icon_pressed_dark = 2130837582;
                common_signin_btn_icon_pressed_light = 2130837583;

                common_signin_btn_text_dark = 2130837584;
                common_signin_btn_text_disabled_dark = 2130837585;
                common_signin_btn_text_disabled_focus_dark = 2130837586;
                common_signin_btn_text_disabled_focus_light = 2130837587;
                common_signin_btn_text_disabled_light = 2130837588;

                common_signin_btn_text_focus_dark = 2130837589;
                common_signin_btn_text_focus_light = 2130837590;
                common_signin_btn_text_light = 2130837591;
                common_signin_btn_text_normal_dark = 2130837592;
                common_signin_btn_text_normal_light = 2130837593;

                common_signin_btn_text_pressed_dark = 2130837594;
                common_signin_btn_text_pressed_light = 2130837595;
                custom_ad_view = 2130837596;
                download_big = 2130837597;
                download_progress = 2130837598;

                download_small = 2130837599;
                download_small_old = 2130837600;
                empty = 2130837601;
                folder = 2130837602;
                folder_apps = 2130837603;

                folder_docs = 2130837604;
                folder_movies = 2130837605;
                folder_music = 2130837606;
                folder_pics = 2130837607;
                folder_plain = 2130837608;

                go_32x32 = 2130837609;
                go_48x48 = 2130837610;
                ic_launcher = 2130837611;
                ic_media_back = 2130837612;
                ic_media_next = 2130837613;

                ic_menu_forward = 2130837614;
                ic_menu_refresh = 2130837615;
                ic_menu_star = 2130837616;
                ic_plusone_medium_off_client = 2130837617;
                ic_plusone_small_off_client = 2130837618;

                ic_plusone_standard_off_client = 2130837619;
                ic_plusone_tall_off_client = 2130837620;
                icon = 2130837621;
                logo = 2130837622;
                main_head_selector = 2130837623;

                // notification_template_icon_bg breaks the run. The statement before gives
                // main_head_selector 2130837623 and the one after gives num0 2130837624, yet this
                // field receives 2130837678. Code that assumes each drawable is one more than the
                // previous field in the list would compute 2130837624 here and get num0's value
                // instead.
                notification_template_icon_bg = 2130837678;
                // Worked example for the digit fields: num0 is 2130837624 and num1 is 2130837625,
                // but num2 is 2130837627, not num0 plus 2, because num10 takes 2130837626 between
                // them. Only num0 and num1 match their digit. From num2 to num9 the value is num0
                // plus the digit plus one; for num9 that gives 2130837624 + 9 + 1 = 2130837634.
                num0 = 2130837624;
                num1 = 2130837625;
                // num10 receives 2130837626, the third number of the digit group, because its name
                // sorts right after num1.
                num10 = 2130837626;
                num2 = 2130837627;

                num3 = 2130837628;
                num4 = 2130837629;
                num5 = 2130837630;
                num6 = 2130837631;
                num7 = 2130837632;

                num8 = 2130837633;
                num9 = 2130837634;
                plastic = 2130837635;
                powered_by_google_dark = 2130837636;
                powered_by_google_light = 2130837637;

                round_button = 2130837638;
                save2_32x32 = 2130837639;
                save2_48x48 = 2130837640;
                save_32x32 = 2130837641;
                save_48x48 = 2130837642;

                settings = 2130837643;
                settings_48x48 = 2130837644;
                star_32x32 = 2130837645;
                star_48x48 = 2130837646;
                stop_32x32 = 2130837647;

                stop_48x48 = 2130837648;
                stop_big = 2130837649;
                stop_small = 2130837650;
                td_download_complete_32x32 = 2130837651;
                td_download_complete_64x64 = 2130837652;

                td_download_failed_32x32 = 2130837653;
                td_download_failed_64x64 = 2130837654;
                td_download_pending_32x32 = 2130837655;
                td_download_pending_64x64 = 2130837656;
                td_service_32x32 = 2130837657;

                td_upload_complete_32x32 = 2130837658;
                td_upload_complete_64x64 = 2130837659;
                td_upload_failed_32x32 = 2130837660;
                td_upload_failed_64x64 = 2130837661;
                td_upload_pending_32x32 = 2130837662;

                td_upload_pending_64x64 = 2130837663;
                tdm_plus_64x64 = 2130837664;
                tdm_plus_92x92 = 2130837665;
                tdownloader = 2130837666;
                tdownloader_64x64 = 2130837667;

                tdownloader_beta_32x32 = 2130837668;
                tdownloader_beta_38x38 = 2130837669;
                tdownloader_beta_64x64 = 2130837670;
                tdownloader_lite_64x64 = 2130837671;
                // transparent is the second exception to the run. It sits between
                // tdownloader_lite_64x64 (2130837671) and turbo_114 (2130837672) but receives
                // 2130837679, the highest drawable value. It differs from style.Transparent only
                // in case, and C# treats the two as unrelated names holding different numbers.
                transparent = 2130837679;

                turbo_114 = 2130837672;
                turbo_512x512 = 2130837673;
                upgrade = 2130837674;
                upload_progress = 2130837675;
                upload_small = 2130837676;
                // upload_small_old closes the consecutive run with 2130837677. The next two
                // numbers already belong to notification_template_icon_bg and transparent.
                upload_small_old = 2130837677;
            }
        }

        public static partial class id
        {
            /// <summary>
            /// C# names are case sensitive, so the uppercase fields in this class (BROWSE, OPEN,
            /// SPEED, TIME, SETTINGS) are separate from lowercase browse, open, speed, time and
            /// settings. Each such pair holds different numbers; for example, BROWSE is 2131558581
            /// and browse is 2131558566. Picking the wrong case compiles without complaint and
            /// silently yields the other field's value.
            /// </summary>
            public static int BROWSE;
            public static int BUFFER_PROG;

            public static int CANCEL;
            public static int DEBUG_TEXT;
            public static int DOWNLOAD_MIDDLE;
            public static int DOWNLOAD_NOTIF;

            public static int DOWNLOAD_RIGHT;
            public static int FILE_CHECK;
            public static int FILE_CHECK_LAYOUT;
            public static int FILE_DATE;

            public static int FILE_DEBUG;
            public static int FILE_EXTRA;
            public static int FILE_HEADING;
            public static int FILE_ICON;
            public static int FILE_MODE;

            /// <summary>
            /// FILE_NAME (2131558513) and filename (2131558636) are likewise distinct despite the
            /// similar names. Most of the FILE_ prefixed fields occupy 2131558512 to 2131558533,
            /// while filename lies near the top of the id range.
            /// </summary>
            public static int FILE_NAME;
            public static int FILE_PATH;
            public static int FILE_PROGRESS;
            public static int FILE_SIZE;
            public static int FILE_TIME;

            public static int FILE_TYPE;
            public static int FILE_TYPE_LAYOUT;
            public static int LOCAL_PATH;
            public static int OK;
            public static int OPEN;

            public static int PROGRESS;
            public static int SETTINGS;
            public static int SETTINGS_SEGMENTS;
            public static int SETTINGS_SEGMENTS_MIDDLE;
            public static int SETTINGS_SEGMENTS_RIGHT;

            public static int SIZE;
            public static int SPEED;
            public static int TAB_TITLE;
            public static int TAB_TYPE;
            public static int TAB_URLPATH;

            public static int TIME;

            public static int URL_LINK;
            public static int URL_PATH;
            public static int action0;
            public static int action_bar;

            public static int action_bar_activity_content;
            public static int action_bar_container;
            public static int action_bar_root;
            public static int action_bar_spinner;
            public static int action_bar_subtitle;

            public static int action_bar_title;
            public static int action_context_bar;
            public static int action_divider;
            public static int action_menu_divider;
            public static int action_menu_presenter;

            public static int action_mode_bar;
            public static int action_mode_bar_stub;
            public static int action_mode_close_button;
            public static int activity_chooser_view_content;
            public static int ad_layout;

            public static int addr_layout;
            public static int addrbar;
            public static int adjust_height;
            public static int adjust_width;
            public static int ads;

            public static int adviewlayout;
            public static int alertTitle;
            public static int always;
            public static int autocitem;
            public static int automatictext;

            public static int beginning;
            public static int bm;
            public static int book_now;
            public static int browse;
            public static int browseLocal;

            public static int browseRemote;
            public static int browsen;
            public static int buttonPanel;
            public static int buttons;
            public static int buyButton;

            public static int buy_now;
            public static int buy_with_google;
            public static int cancel_action;
            public static int cast_notification_id;
            public static int checkbox;

            public static int chronometer;
            public static int classic;
            public static int collapseActionView;
            public static int conns;
            public static int contentPanel;

            public static int controls;
            public static int currDir;
            public static int custom;
            public static int customPanel;
            public static int custom_notification;

            public static int debug_console_layout;
            public static int decor_content_parent;
            public static int defaultDir;
            public static int default_activity_button;
            public static int dialog;

            public static int dirList;
            public static int disableHome;
            public static int donate_with_google;
            public static int dontshowagain;
            public static int dontshowagainstr;

            public static int download;
            public static int download1;
            public static int download_middle_layout;
            public static int download_right_layout;
            public static int downloadauto;

            public static int downloadchunksmaxstr;
            public static int downloadn;
            public static int downloads;
            public static int dropdown;
            public static int edit_query;

            /// <summary>
            /// empty, icon and settings also exist as drawable fields, and history_list and
            /// custom_notification also exist as layout fields, each with a different number in
            /// each class. Only the enclosing class name tells them apart, for example
            /// StringTable.id.empty against StringTable.drawable.empty. A using directive that
            /// brings both classes' members into scope would make the bare names ambiguous.
            /// </summary>
            public static int empty;
            public static int end;
            public static int end_padder;
            public static int expand_activities_button;
            public static int expanded_menu;

            public static int filename;
            public static int filetypebrowse;
            public static int filetypelayout;
            public static int filetypelocaldir;
            public static int gap;

            public static int go;
            public static int grayscale;
            public static int help_back;
            public static int help_back_text;
            public static int help_image;

            public static int help_next;
            public static int help_next_text;
            public static int help_text;
            public static int help_text_scroll;
            public static int history_list;

            public static int holo_dark;
            public static int holo_light;
            public static int home;
            public static int homeAsUp;
            public static int hybrid;

            public static int icon;
            public static int ifRoom;
            public static int image;
            public static int info;
            public static int item_subtitle;

            public static int layout1;
            public static int line1;
            public static int line3;
            public static int list;
            public static int listMode;

            public static int list_item;
            /// <summary>
            /// localPath, localpath and localpathn are three fields holding 2131558609, 2131558565
            /// and 2131558600. The capital P alone separates the first two.
            /// </summary>
            public static int localPath;
            public static int localpath;
            public static int localpathn;

            public static int main_layout;
            public static int main_layout0;
            public static int main_layout1;
            public static int main_layout1n;
            public static int main_layout2;

            public static int main_layoutn;
            public static int match_parent;
            public static int media_actions;
            public static int menu_button;
            public static int menu_toggle_log;

            public static int middle;
            public static int monochrome;
            public static int multiply;
            public static int never;
            public static int newfile;
            public static int newfileStr;

            public static int none;
            public static int normal;
            public static int notification_image;
            public static int notification_text;
            public static int notification_title_test;

            public static int open;
            public static int parentPanel;
            public static int passwd;
            public static int password;
            public static int production;

            public static int progress_circular;
            public static int progress_horizontal;
            /// <summary>
            /// progstatus and progstatus1 to progstatus10 are eleven separate fields whose numbers
            /// are not spaced by their digits, so a caller cannot compute one from another. The
            /// constructor shows the actual split of their values into separate runs.
            /// </summary>
            public static int progstatus;
            public static int progstatus1;
            public static int progstatus10;

            public static int progstatus2;
            public static int progstatus3;
            public static int progstatus4;
            public static int progstatus5;
            public static int progstatus6;

            public static int progstatus7;
            public static int progstatus8;
            public static int progstatus9;
            public static int radio;
            public static int remember;

            public static int rememberStr;
            public static int remotePath;
            public static int sample_content_fragment;
            public static int sample_main_layout;
            public static int sandbox;

            public static int satellite;
            public static int screen;
            public static int scrollView;
            public static int search_badge;
            public static int search_bar;

            public static int search_button;
            public static int search_close_btn;
            public static int search_edit_frame;
            public static int search_go_btn;
            public static int search_mag_icon;

            public static int search_plate;
            public static int search_src_text;
            public static int search_voice_btn;
            public static int selectDir;
            public static int selectSelections;

            public static int select_dialog_listview;
            public static int selectionDetails;
            public static int setdefault;
            /// <summary>
            /// settings, SETTINGS, settingsStr and settingsstr hold four different numbers
            /// (2131558603, 2131558578, 2131558613 and 2131558606). Each must be named exactly,
            /// case included.
            /// </summary>
            public static int settings;
            public static int settingsButton;

            public static int settingsStr;
            public static int settings_layout;
            public static int settingsstr;
            public static int shortcut;
            public static int showCustom;

            public static int showHome;
            public static int showTitle;
            public static int slide;
            public static int sliding_tabs;
            public static int speed;

            public static int speed_gauge;
            public static int speed_str;
            public static int split_action_bar;
            public static int src_atop;
            public static int src_in;

            public static int src_over;
            public static int status_bar_latest_event_content;
            public static int strict_sandbox;
            public static int submit_area;
            public static int tabMode;

            public static int tabtemp;
            public static int terrain;
            public static int test;
            public static int text;
            public static int text2;

            public static int textSpacerNoButtons;
            public static int time;
            public static int title;
            public static int title_template;
            public static int topPanel;

            /// <summary>
            /// id.up and Keys.up share a name but belong to different classes and hold different
            /// numbers: 2131558401 here and 2131231220 in Keys.
            /// </summary>
            public static int up;
            public static int url_str;
            public static int urlpath;
            public static int urlpathn;
            public static int useLogo;

            public static int username;
            public static int viewpager;
            public static int web_layout;
            public static int web_prog;
            public static int withText;

            public static int wrap_content;
            /// <summary>
            /// load_more is declared after wrap_content, outside the alphabetical order every other
            /// id field follows, and it is assigned last in the constructor as well.
            /// </summary>
            public static int load_more;

            /// <summary>
            /// Assigns every id value in the same order as the declarations. That order is ordinal
            /// alphabetical, with the uppercase names first because uppercase letters sort before
            /// lowercase ones. The numbers do not follow it. Apart from load_more, they fall
            /// between 2131558400 (home) and 2131558655 (menu_toggle_log), and names that share a
            /// prefix are often far apart. To find a field's number, search for its name rather
            /// than counting lines.
            /// </summary>
            static id()
            {
                // BROWSE gets 2131558581, while LOCAL_PATH, assigned later, gets 2131558580, one
                // lower. Neighbouring statements often carry unrelated numbers, so a field's
                // numeric neighbour has to be found by value, not by position.
                BROWSE = 2131558581;
                BUFFER_PROG = 2131558608;
                CANCEL = 2131558562;
                DEBUG_TEXT = 2131558595;
                DOWNLOAD_MIDDLE = 2131558583;
                DOWNLOAD_NOTIF = 2131558522;
                DOWNLOAD_RIGHT = 2131558573;
                FILE_CHECK = 2131558531;
                FILE_CHECK_LAYOUT = 2131558530;
                FILE_DATE = 2131558532;
                FILE_DEBUG = 2131558635;
                FILE_EXTRA = 2131558533;
                FILE_HEADING = 2131558528;
                FILE_ICON = 2131558523;
                FILE_MODE = 2131558556;
                // Worked cluster: FILE_TYPE is 2131558512 and FILE_NAME 2131558513. currDir,
                // selectDir, selectSelections, defaultDir, dirList, empty, gap, list and
                // DOWNLOAD_NOTIF then take 2131558514 to 2131558522. The FILE_ run resumes with
                // FILE_ICON at 2131558523, FILE_PROGRESS, FILE_SIZE, FILE_TIME, FILE_PATH,
                // FILE_HEADING, FILE_TYPE_LAYOUT, FILE_CHECK_LAYOUT and FILE_CHECK, ending with
                // FILE_DATE at 2131558532 and FILE_EXTRA at 2131558533.
                FILE_NAME = 2131558513;
                FILE_PATH = 2131558527;
                FILE_PROGRESS = 2131558524;
                FILE_SIZE = 2131558525;
                FILE_TIME = 2131558526;
                FILE_TYPE = 2131558512;
                FILE_TYPE_LAYOUT = 2131558529;
                LOCAL_PATH = 2131558580;
                OK = 2131558546;
                OPEN = 2131558593;
                PROGRESS = 2131558586;
                SETTINGS = 2131558578;
                SETTINGS_SEGMENTS = 2131558579;
                SETTINGS_SEGMENTS_MIDDLE = 2131558584;
                SETTINGS_SEGMENTS_RIGHT = 2131558574;
                SIZE = 2131558592;
                SPEED = 2131558585;
                TAB_TITLE = 2131558642;
                TAB_TYPE = 2131558641;
                TAB_URLPATH = 2131558643;
                TIME = 2131558594;
                URL_LINK = 2131558552;
                URL_PATH = 2131558576;
                action0 = 2131558615;
                action_bar = 2131558487;
                action_bar_activity_content = 2131558403;
                action_bar_container = 2131558486;
                action_bar_root = 2131558482;
                action_bar_spinner = 2131558402;
                action_bar_subtitle = 2131558459;
                action_bar_title = 2131558458;
                action_context_bar = 2131558488;
                action_divider = 2131558619;
                action_menu_divider = 2131558405;
                action_menu_presenter = 2131558406;
                action_mode_bar = 2131558484;
                action_mode_bar_stub = 2131558483;
                action_mode_close_button = 2131558460;
                activity_chooser_view_content = 2131558461;
                ad_layout = 2131558504;
                addr_layout = 2131558648;
                addrbar = 2131558650;
                adjust_height = 2131558436;
                adjust_width = 2131558437;
                ads = 2131558644;
                adviewlayout = 2131558607;
                alertTitle = 2131558471;
                always = 2131558426;
                autocitem = 2131558506;
                automatictext = 2131558538;
                beginning = 2131558433;
                bm = 2131558649;
                book_now = 2131558450;
                browse = 2131558566;
                browseLocal = 2131558610;
                browseRemote = 2131558612;
                browsen = 2131558601;
                buttonPanel = 2131558477;
                buttons = 2131558543;
                buyButton = 2131558447;
                buy_now = 2131558451;
                buy_with_google = 2131558452;
                cancel_action = 2131558616;
                cast_notification_id = 2131558409;
                checkbox = 2131558479;
                chronometer = 2131558622;
                classic = 2131558454;
                collapseActionView = 2131558427;
                conns = 2131558605;
                contentPanel = 2131558472;
                controls = 2131558547;
                currDir = 2131558514;
                custom = 2131558476;
                customPanel = 2131558475;
                custom_notification = 2131558508;
                debug_console_layout = 2131558505;
                decor_content_parent = 2131558485;
                defaultDir = 2131558517;
                default_activity_button = 2131558464;
                dialog = 2131558431;
                dirList = 2131558518;
                disableHome = 2131558414;
                donate_with_google = 2131558453;
                dontshowagain = 2131558545;
                dontshowagainstr = 2131558544;
                download = 2131558567;
                download1 = 2131558564;
                download_middle_layout = 2131558582;
                download_right_layout = 2131558572;
                downloadauto = 2131558539;
                downloadchunksmaxstr = 2131558604;
                downloadn = 2131558599;
                downloads = 2131558652;
                dropdown = 2131558432;
                edit_query = 2131558489;
                empty = 2131558519;
                end = 2131558434;
                end_padder = 2131558627;
                expand_activities_button = 2131558462;
                expanded_menu = 2131558478;
                filename = 2131558636;
                filetypebrowse = 2131558536;
                filetypelayout = 2131558534;
                filetypelocaldir = 2131558535;
                gap = 2131558520;
                go = 2131558651;
                grayscale = 2131558455;
                // The help fields share one block of numbers with a stranger inside it. help_back
                // is 2131558548, help_back_text 2131558549, help_next 2131558550 and
                // help_next_text 2131558551. URL_LINK then takes 2131558552, before help_image,
                // help_text_scroll and help_text at 2131558553 to 2131558555.
                help_back = 2131558548;
                help_back_text = 2131558549;
                help_image = 2131558553;
                help_next = 2131558550;
                help_next_text = 2131558551;
                help_text = 2131558555;
                help_text_scroll = 2131558554;
                history_list = 2131558559;
                holo_dark = 2131558441;
                holo_light = 2131558442;
                // home receives 2131558400, the lowest positive id value. up and
                // action_bar_spinner follow at 2131558401 and 2131558402, though their statements
                // are far from this one.
                home = 2131558400;
                homeAsUp = 2131558415;
                hybrid = 2131558438;
                icon = 2131558466;
                ifRoom = 2131558428;
                image = 2131558463;
                info = 2131558626;
                item_subtitle = 2131558628;
                layout1 = 2131558647;
                line1 = 2131558620;
                line3 = 2131558624;
                list = 2131558521;
                listMode = 2131558411;
                list_item = 2131558465;
                localPath = 2131558609;
                localpath = 2131558565;
                localpathn = 2131558600;
                main_layout = 2131558557;
                main_layout0 = 2131558571;
                main_layout1 = 2131558558;
                main_layout1n = 2131558597;
                main_layout2 = 2131558575;
                main_layoutn = 2131558596;
                match_parent = 2131558449;
                media_actions = 2131558618;
                menu_button = 2131558541;
                // menu_toggle_log receives 2131558655, the highest id value, even though its
                // statement sits in the middle of the block.
                menu_toggle_log = 2131558655;
                middle = 2131558435;
                monochrome = 2131558456;
                multiply = 2131558421;
                never = 2131558429;
                newfile = 2131558638;
                newfileStr = 2131558637;
                none = 2131558416;
                normal = 2131558412;
                notification_image = 2131558509;
                notification_text = 2131558511;
                notification_title_test = 2131558510;
                open = 2131558570;
                parentPanel = 2131558468;
                passwd = 2131558561;
                password = 2131558507;
                production = 2131558443;
                progress_circular = 2131558407;
                progress_horizontal = 2131558408;
                // Worked example: progstatus is 2131558569, and progstatus1 to progstatus5 take
                // the consecutive numbers 2131558587 to 2131558591. progstatus6 to progstatus9
                // jump to 2131558630 to 2131558633, with progstatus10 at 2131558634. So
                // progstatus6 is not progstatus5 plus one; that number, 2131558592, belongs to
                // SIZE.
                progstatus = 2131558569;
                progstatus1 = 2131558587;
                progstatus10 = 2131558634;
                progstatus2 = 2131558588;
                progstatus3 = 2131558589;
                progstatus4 = 2131558590;
                progstatus5 = 2131558591;
                progstatus6 = 2131558630;
                progstatus7 = 2131558631;
                progstatus8 = 2131558632;
                progstatus9 = 2131558633;
                radio = 2131558481;
                remember = 2131558640;
                rememberStr = 2131558639;
                remotePath = 2131558611;
                sample_content_fragment = 2131558503;
                sample_main_layout = 2131558502;
                sandbox = 2131558444;
                satellite = 2131558439;
                screen = 2131558422;
                scrollView = 2131558473;
                // The search_ fields fill 2131558490 to 2131558500 in a different order from their
                // names. search_bar (2131558490) comes before search_badge (2131558491).
                // submit_area, without the prefix, takes 2131558498, between search_close_btn at
                // 2131558497 and search_go_btn at 2131558499.
                search_badge = 2131558491;
                search_bar = 2131558490;
                search_button = 2131558492;
                search_close_btn = 2131558497;
                search_edit_frame = 2131558493;
                search_go_btn = 2131558499;
                search_mag_icon = 2131558494;
                search_plate = 2131558495;
                search_src_text = 2131558496;
                search_voice_btn = 2131558500;
                selectDir = 2131558515;
                selectSelections = 2131558516;
                select_dialog_listview = 2131558501;
                selectionDetails = 2131558448;
                setdefault = 2131558537;
                settings = 2131558603;
                settingsButton = 2131558614;
                settingsStr = 2131558613;
                settings_layout = 2131558577;
                settingsstr = 2131558606;
                shortcut = 2131558480;
                showCustom = 2131558417;
                showHome = 2131558418;
                showTitle = 2131558419;
                slide = 2131558457;
                sliding_tabs = 2131558540;
                speed = 2131558568;
                speed_gauge = 2131558602;
                speed_str = 2131558629;
                split_action_bar = 2131558404;
                src_atop = 2131558423;
                src_in = 2131558424;
                src_over = 2131558425;
                status_bar_latest_event_content = 2131558617;
                strict_sandbox = 2131558445;
                submit_area = 2131558498;
                tabMode = 2131558413;
                tabtemp = 2131558645;
                terrain = 2131558440;
                test = 2131558446;
                text = 2131558625;
                text2 = 2131558623;
                textSpacerNoButtons = 2131558474;
                time = 2131558621;
                title = 2131558467;
                title_template = 2131558470;
                topPanel = 2131558469;
                up = 2131558401;
                url_str = 2131558646;
                urlpath = 2131558563;
                urlpathn = 2131558598;
                useLogo = 2131558420;
                username = 2131558560;
                viewpager = 2131558542;
                web_layout = 2131558654;
                web_prog = 2131558653;
                withText = 2131558430;
                // wrap_content ends the alphabetical run with 2131558410, close to the lowest
                // values. This again shows that a field's position in the list says nothing about
                // the size of its number.
                wrap_content = 2131558410;
                // This is the only negative value in id, so it cannot clash with any of
                // the positive identifiers above.
                load_more = -45076;
            }
        }

        public static partial class layout
        {
            /// <summary>
            /// The 77 layout fields are declared in ordinal alphabetical order. history_list and
            /// custom_notification also exist in id, so StringTable.layout.history_list and
            /// StringTable.id.history_list are different values under the same simple name.
            /// </summary>
            public static int abc_action_bar_title_item;
            public static int abc_action_bar_up_container;
            public static int abc_action_bar_view_list_nav_layout;
            public static int abc_action_menu_item_layout;
            public static int abc_action_menu_layout;
            public static int abc_action_mode_bar;
            public static int abc_action_mode_close_item_material;
            public static int abc_activity_chooser_view;
            public static int abc_activity_chooser_view_list_item;
            public static int abc_alert_dialog_material;
            public static int abc_dialog_title_material;
            public static int abc_expanded_menu_layout;
            public static int abc_list_menu_item_checkbox;
            public static int abc_list_menu_item_icon;
            public static int abc_list_menu_item_layout;
            public static int abc_list_menu_item_radio;
            public static int abc_popup_menu_item_layout;
            public static int abc_screen_content_include;
            public static int abc_screen_simple;
            public static int abc_screen_simple_overlay_action_mode;
            public static int abc_screen_toolbar;
            public static int abc_search_dropdown_item_icons_2line;
            public static int abc_search_view;
            public static int abc_select_dialog_material;
            public static int abc_simple_dropdown_hint;
            public static int activity_main;
            public static int autocompleteitem;
            public static int custom_layout;
            public static int custom_notification;
            public static int dir_row;
            public static int directory_list;
            public static int download_list;
            public static int download_notif_row;
            public static int fav_list;
            public static int fav_row;
            public static int file_row;
            public static int file_row_multsel;
            public static int filetype_settings;
            public static int fragment_sample;
            public static int help_hints;
            public static int history_file_row;
            public static int history_list;
            public static int login_dialog;
            public static int main_ads;
            public static int main_downloader_ads;
            public static int main_new;
            public static int main_pro;
            public static int main_tab;
            public static int new_download_dialog_normal;
            public static int new_download_dialog_turbo;
            public static int new_download_dialog_turbo_ads;
            public static int new_download_dialog_turbo_nosave;
            public static int new_upload_dialog_normal;
            public static int new_upload_dialog_turbo;
            public static int notification_media_action;
            public static int notification_media_cancel_action;
            public static int notification_template_big_media;
            public static int notification_template_big_media_narrow;
            public static int notification_template_lines;
            public static int notification_template_media;
            public static int notification_template_part_chronometer;
            public static int notification_template_part_time;
            public static int pager_downloads_item;
            public static int pager_history_item;
            public static int queue_file_row;
            public static int remember_dialog;
            public static int rename_multi;
            public static int select_dialog_item_material;
            public static int select_dialog_multichoice_material;
            public static int select_dialog_singlechoice_material;
            public static int support_simple_spinner_dropdown_item;
            public static int tab_list;
            public static int tab_row;
            public static int tabhost;
            public static int upload_notif_row;
            public static int url_row;
            public static int web_browser;

            /// <summary>
            /// Assigns the 77 layout values as one unbroken run from 2130903040 to 2130903116, each
            /// statement one higher than the previous in declaration order. A field's value is
            /// therefore 2130903040 plus its zero-based position in the list. activity_main, the
            /// 26th field, is 2130903040 + 25 = 2130903065. Inserting a name in the middle while
            /// keeping the run unbroken would change every later field's value.
            /// </summary>
            static layout()
            {
                abc_action_bar_title_item = 2130903040;
                abc_action_bar_up_container = 2130903041;
                abc_action_bar_view_list_nav_layout = 2130903042;
                abc_action_menu_item_layout = 2130903043;
                abc_action_menu_layout = 2130903044;
                abc_action_mode_bar = 2130903045;
                abc_action_mode_close_item_material = 2130903046;
                abc_activity_chooser_view = 2130903047;
                abc_activity_chooser_view_list_item = 2130903048;
                abc_alert_dialog_material = 2130903049;
                abc_dialog_title_material = 2130903050;
                abc_expanded_menu_layout = 2130903051;
                abc_list_menu_item_checkbox = 2130903052;
                abc_list_menu_item_icon = 2130903053;
                abc_list_menu_item_layout = 2130903054;
                abc_list_menu_item_radio = 2130903055;
                abc_popup_menu_item_layout = 2130903056;
                abc_screen_content_include = 2130903057;
                abc_screen_simple = 2130903058;
                abc_screen_simple_overlay_action_mode = 2130903059;
                abc_screen_toolbar = 2130903060;
                abc_search_dropdown_item_icons_2line = 2130903061;
                abc_search_view = 2130903062;
                abc_select_dialog_material = 2130903063;
                abc_simple_dropdown_hint = 2130903064;
                activity_main = 2130903065;
                autocompleteitem = 2130903066;
                custom_layout = 2130903067;
                custom_notification = 2130903068;
                dir_row = 2130903069;
                directory_list = 2130903070;
                download_list = 2130903071;
                download_notif_row = 2130903072;
                fav_list = 2130903073;
                fav_row = 2130903074;
                file_row = 2130903075;
                file_row_multsel = 2130903076;
                filetype_settings = 2130903077;
                fragment_sample = 2130903078;
                help_hints = 2130903079;
                history_file_row = 2130903080;
                // history_list receives 2130903081 here, unrelated to id.history_list's
                // 2131558559.
                history_list = 2130903081;
                login_dialog = 2130903082;
                main_ads = 2130903083;
                main_downloader_ads = 2130903084;
                main_new = 2130903085;
                main_pro = 2130903086;
                main_tab = 2130903087;
                new_download_dialog_normal = 2130903088;
                new_download_dialog_turbo = 2130903089;
                new_download_dialog_turbo_ads = 2130903090;
                new_download_dialog_turbo_nosave = 2130903091;
                new_upload_dialog_normal = 2130903092;
                new_upload_dialog_turbo = 2130903093;
                notification_media_action = 2130903094;
                notification_media_cancel_action = 2130903095;
                notification_template_big_media = 2130903096;
                notification_template_big_media_narrow = 2130903097;
                notification_template_lines = 2130903098;
                notification_template_media = 2130903099;
                notification_template_part_chronometer = 2130903100;
                notification_template_part_time = 2130903101;
                pager_downloads_item = 2130903102;
                pager_history_item = 2130903103;
                queue_file_row = 2130903104;
                remember_dialog = 2130903105;
                rename_multi = 2130903106;
                select_dialog_item_material = 2130903107;
                select_dialog_multichoice_material = 2130903108;
                select_dialog_singlechoice_material = 2130903109;
                support_simple_spinner_dropdown_item = 2130903110;
                tab_list = 2130903111;
                tab_row = 2130903112;
                tabhost = 2130903113;
                upload_notif_row = 2130903114;
                url_row = 2130903115;
                web_browser = 2130903116;
            }
        }

        public static partial class MenuResources
        {
            /// <summary>
            /// MenuResources holds one field, set by a field initializer to 2131689472, the largest
            /// number anywhere in StringTable. It is still below int.MaxValue, 2147483647, so it
            /// fits the int field exactly as written. As with style, there is no static
            /// constructor. The value is in place before any read, but at a moment the runtime
            /// picks.
            /// </summary>
            public static int main = 2131689472;
        }

        public static partial class raw
        {
            /// <summary>
            /// The six raw fields list mimetypes ahead of mediareaderlicense, which is not
            /// alphabetical. The constructor follows this declared order, so mimetypes gets the
            /// lower number of the two.
            /// </summary>
            public static int eula;
            public static int gtm_analytics;
            public static int mimetypes;
            public static int mediareaderlicense;
            public static int sqlitenetplclicense;
            public static int sqlitenetwp8license;

            /// <summary>
            /// Assigns 2131099648 to 2131099653 in declaration order, one number per field,
            /// starting with eula and ending with sqlitenetwp8license.
            /// </summary>
            static raw()
            {
                eula = 2131099648;
                gtm_analytics = 2131099649;
                mimetypes = 2131099650;
                mediareaderlicense = 2131099651;
                sqlitenetplclicense = 2131099652;
                sqlitenetwp8license = 2131099653;
            }
        }

        public static partial class xml
        {
            /// <summary>
            /// The 14 xml fields all begin with settings_ and are declared in ordinal alphabetical
            /// order. The constructor numbers them in that same order.
            /// </summary>
            public static int settings_advanced;
            public static int settings_autoretry;
            public static int settings_beta;
            public static int settings_debug;
            public static int settings_download;
            public static int settings_file;
            public static int settings_main;
            public static int settings_notifications;
            public static int settings_pro;
            public static int settings_searchwebpages;
            public static int settings_service;
            public static int settings_speedopt;
            public static int settings_thumbnails;
            public static int settings_webbrowser;

            /// <summary>
            /// Assigns one consecutive run, from 2131034113 for settings_advanced to 2131034126 for
            /// settings_webbrowser. Each value is 2131034113 plus the field's zero-based position.
            /// settings_main, the seventh field, gets 2131034113 + 6 = 2131034119.
            /// </summary>
            static xml()
            {
                settings_advanced = 2131034113;
                settings_autoretry = 2131034114;
                settings_beta = 2131034115;
                settings_debug = 2131034116;
                settings_download = 2131034117;
                settings_file = 2131034118;
                settings_main = 2131034119;
                settings_notifications = 2131034120;
                settings_pro = 2131034121;
                settings_searchwebpages = 2131034122;
                settings_service = 2131034123;
                settings_speedopt = 2131034124;
                settings_thumbnails = 2131034125;
                settings_webbrowser = 2131034126;
            }
        }

        public static partial class Keys
        {
            /// <summary>
            /// Keys begins with 26 single-letter fields, declared in the fixed letter order j, i,
            /// d, r, o, l, c, e, s, t, u, x, h, b, q, g, p, a, f, m, k, y, w, v, n, z rather than
            /// alphabetically. The two-letter fields that follow use that same order for their
            /// first letter, starting at i and ending at w. Within each group the second letter
            /// runs through the full sequence.
            /// </summary>
            public static int j;
            public static int i;
            public static int d;
            public static int r;
            public static int o;
            public static int l;
            public static int c;
            public static int e;
            public static int s;
            public static int t;
            public static int u;
            public static int x;
            public static int h;
            public static int b;
            public static int q;
            public static int g;
            public static int p;
            public static int a;
            public static int f;
            public static int m;
            public static int k;
            public static int y;
            public static int w;
            public static int v;
            public static int n;
            public static int z;

            /// <summary>
            /// The first two-letter group, all starting with i, shows the second-letter order: ij,
            /// ii, id, ir, io, il, ic, ie, is, it, and so on through iz. Every later group repeats
            /// that pattern with its own first letter.
            /// </summary>
            public static int ij;
            public static int ii;
            /// <summary>
            /// Inside Keys, the simple name id means this field, not the sibling class
            /// StringTable.id, because C# finds a member of the enclosing class first. Code written
            /// inside Keys must spell out StringTable.id to reach the class.
            /// </summary>
            public static int id;
            public static int ir;
            public static int io;

            public static int il;
            public static int ic;
            public static int ie;
            /// <summary>
            /// The @ lets a C# keyword serve as a field name: this field is called is. The same
            /// escape appears on if, in, do and as. Outside code must also write Keys.@is, because
            /// a reserved keyword cannot follow the dot.
            /// </summary>
            public static int @is;
            public static int it;

            public static int iu;
            public static int ix;
            public static int ih;
            public static int ib;
            public static int iq;

            public static int ig;
            public static int ip;
            public static int ia;
            public static int @if;
            public static int im;

            public static int ik;
            public static int iy;
            public static int iw;
            public static int iv;
            public static int @in;

            public static int iz;
            public static int dj;
            public static int di;
            public static int dd;
            public static int dr;

            public static int @do;
            public static int dl;
            public static int dc;
            public static int de;
            public static int ds;

            public static int dt;
            public static int du;
            public static int dx;
            public static int dh;
            public static int db;

            public static int dq;
            public static int dg;
            public static int dp;
            public static int da;
            public static int df;

            public static int dm;
            public static int dk;
            public static int dy;
            public static int dw;
            public static int dv;

            public static int dn;
            public static int dz;
            public static int rj;
            public static int ri;
            public static int rd;

            public static int rr;
            public static int ro;
            public static int rl;
            public static int rc;
            public static int re;

            public static int rs;
            public static int rt;
            public static int ru;
            public static int rx;
            public static int rh;

            public static int rb;
            public static int rq;
            public static int rg;
            public static int rp;
            public static int ra;

            public static int rf;
            public static int rm;
            public static int rk;
            public static int ry;
            public static int rw;

            public static int rv;
            public static int rn;
            public static int rz;
            public static int oj;
            public static int oi;

            public static int od;
            public static int or;
            public static int oo;
            public static int ol;
            public static int oc;

            public static int oe;
            public static int os;
            public static int ot;
            public static int ou;
            public static int ox;

            public static int oh;
            public static int ob;
            public static int oq;
            public static int og;
            public static int op;

            public static int oa;
            public static int of;
            public static int om;
            public static int oy;
            public static int ow;

            public static int ov;
            public static int on;
            public static int oz;
            public static int lj;
            public static int li;

            public static int ld;
            public static int lr;
            public static int lo;
            public static int ll;
            public static int lc;

            public static int le;
            public static int ls;
            public static int lt;
            public static int lu;
            public static int lx;

            public static int lh;
            public static int lb;
            public static int lq;
            public static int lg;
            public static int lp;

            public static int la;
            public static int lf;
            public static int lm;
            public static int lk;
            public static int ly;

            public static int lw;
            public static int lv;
            public static int ln;
            public static int lz;
            public static int cj;
            public static int ci;

            public static int cd;

            public static int cr;
            public static int co;
            public static int cl;
            public static int cc;
            public static int ce;

            public static int cs;
            public static int ct;
            public static int cu;
            public static int cx;
            public static int ch;

            public static int cb;
            public static int cq;
            public static int cg;
            public static int cp;
            public static int ca;

            public static int cf;
            public static int cm;
            public static int ck;
            public static int cy;
            public static int cw;

            public static int cv;
            public static int cn;
            public static int cz;
            public static int ej;
            public static int ei;

            public static int ed;
            public static int er;
            public static int eo;
            public static int el;
            public static int ec;

            public static int ee;
            public static int es;
            public static int et;
            public static int eu;
            public static int ex;

            public static int eh;
            /// <summary>
            /// afb is the only three-letter name in Keys. It stands in the e group between eh and
            /// eq and is assigned 2131231105.
            /// </summary>
            public static int afb;
            public static int eq;
            public static int eg;
            public static int ep;

            public static int ea;
            public static int ef;
            public static int em;
            public static int ek;
            public static int ey;

            public static int ew;
            public static int ev;
            public static int en;
            public static int ez;
            public static int sj;
            public static int si;

            public static int sd;
            public static int sr;
            public static int so;
            public static int sl;
            public static int sc;

            public static int se;
            public static int ss;
            public static int st;
            public static int su;
            public static int sx;

            public static int sh;
            public static int sb;
            public static int sq;
            public static int sg;
            public static int sp;

            public static int sa;
            public static int sf;
            public static int sm;
            public static int sk;
            public static int sy;

            public static int sw;
            public static int sv;
            public static int sn;
            public static int sz;
            public static int tj;
            public static int ti;

            public static int td;
            public static int tr;
            public static int to;
            public static int tl;
            public static int tc;

            public static int te;
            public static int ts;
            public static int tt;
            public static int tu;
            public static int tx;

            public static int th;
            public static int tb;
            public static int tq;
            public static int tg;
            public static int tp;

            public static int ta;
            public static int tf;
            public static int tm;
            public static int tk;
            public static int ty;

            public static int tw;
            public static int tv;
            public static int tn;
            public static int tz;
            public static int uj;
            public static int ui;

            public static int ud;
            public static int ur;
            public static int uo;
            public static int ul;
            public static int uc;

            public static int ue;
            public static int us;
            public static int ut;
            public static int uu;
            public static int ux;

            public static int uh;
            public static int ub;
            public static int uq;
            public static int ug;
            public static int up;

            public static int ua;
            public static int uf;
            public static int um;
            public static int uk;
            public static int uy;

            public static int uw;
            public static int uv;
            public static int un;
            public static int uz;
            public static int xj;
            public static int xi;

            public static int xd;

            public static int xr;
            public static int xo;
            public static int xl;
            public static int xc;
            public static int xe;

            public static int xs;
            public static int xt;
            public static int xu;
            public static int xx;
            public static int xh;

            public static int xb;
            public static int xq;
            public static int xg;
            public static int xp;
            public static int xa;

            public static int xf;
            public static int xm;
            public static int xk;
            public static int xy;
            public static int xw;

            public static int xv;
            public static int xn;
            public static int xz;
            public static int hj;
            public static int hi;

            public static int hd;
            public static int hr;
            public static int ho;
            public static int hl;
            public static int hc;

            public static int he;
            public static int hs;
            public static int ht;
            public static int hu;
            public static int hx;

            public static int hh;
            public static int hb;
            public static int hq;
            public static int hg;
            public static int hp;

            public static int ha;
            public static int hf;
            public static int hm;
            public static int hk;
            public static int hy;

            public static int hw;
            public static int hv;
            public static int hn;
            public static int hz;
            public static int bj;
            public static int bi;

            public static int bd;
            public static int br;
            public static int bo;
            public static int bl;
            public static int bc;

            public static int be;
            public static int bs;
            public static int bt;
            public static int bu;
            public static int bx;

            public static int bh;
            public static int bb;
            public static int bq;
            public static int bg;
            public static int bp;

            public static int ba;
            public static int bf;
            /// <summary>
            /// Keys.bm, like Keys.go and Keys.up, repeats a name used in id. Here it holds
            /// 2131230866, unrelated to id.bm's 2131558649.
            /// </summary>
            public static int bm;
            public static int bk;
            public static int by;

            public static int bw;
            public static int bv;
            public static int bn;
            public static int bz;
            public static int qj;
            public static int qi;

            public static int qd;

            public static int qr;
            public static int qo;
            public static int ql;
            public static int qc;
            public static int qe;

            public static int qs;
            public static int qt;
            public static int qu;
            public static int qx;
            public static int qh;

            public static int qb;
            public static int qq;
            public static int qg;
            public static int qp;
            public static int qa;

            public static int qf;
            public static int qm;
            public static int qk;
            public static int qy;
            public static int qw;

            public static int qv;
            public static int qn;
            public static int qz;
            public static int gj;
            public static int gi;

            public static int gd;
            public static int gr;
            public static int go;
            public static int gl;
            public static int gc;

            public static int ge;
            public static int gs;
            public static int gt;
            public static int gu;
            public static int gx;

            public static int gh;
            public static int gb;
            public static int gq;
            public static int gg;
            public static int gp;

            public static int ga;
            public static int gf;
            public static int gm;
            public static int gk;
            public static int gy;

            public static int gw;
            public static int gv;
            public static int gn;
            public static int gz;
            public static int pj;
            public static int pi;

            public static int pd;
            public static int pr;
            public static int po;
            public static int pl;
            public static int pc;

            public static int pe;
            public static int ps;
            public static int pt;
            public static int pu;
            public static int px;

            public static int ph;
            public static int pb;
            public static int pq;
            public static int pg;
            public static int pp;

            public static int pa;
            public static int pf;
            public static int pm;
            public static int pk;
            public static int py;

            public static int pw;
            public static int pv;
            public static int pn;
            public static int pz;
            public static int aj;
            public static int ai;

            public static int ad;
            public static int ar;
            public static int ao;
            public static int al;
            public static int ac;

            public static int ae;
            public static int @as;
            public static int at;
            public static int au;
            public static int ax;

            public static int ah;
            public static int ab;
            public static int aq;
            public static int ag;
            public static int ap;

            public static int aa;
            public static int af;
            public static int am;
            public static int ak;
            public static int ay;

            public static int aw;
            public static int av;
            public static int an;
            public static int az;
            public static int fj;
            public static int fi;

            public static int fd;
            public static int fr;
            public static int fo;
            public static int fl;
            public static int fc;

            public static int fe;
            public static int fs;
            public static int ft;
            public static int fu;
            public static int fx;

            public static int fh;
            public static int fb;
            public static int fq;
            public static int fg;
            public static int fp;

            public static int fa;
            public static int ff;
            public static int fm;
            public static int fk;
            public static int fy;

            public static int fw;
            public static int fv;
            public static int fn;
            public static int fz;
            public static int mj;
            public static int mi;

            public static int md;
            public static int mr;
            public static int mo;
            public static int ml;
            public static int mc;

            public static int me;
            public static int ms;
            public static int mt;
            public static int mu;
            public static int mx;

            public static int mh;
            public static int mb;
            public static int mq;
            public static int mg;
            public static int mp;

            public static int ma;
            public static int mf;
            public static int mm;
            public static int mk;
            public static int my;

            public static int mw;
            public static int mv;
            public static int mn;
            public static int mz;
            public static int kj;
            public static int ki;

            public static int kd;
            public static int kr;
            public static int ko;
            public static int kl;
            public static int kc;

            public static int ke;
            public static int ks;
            public static int kt;
            public static int ku;
            public static int kx;

            public static int kh;
            public static int kb;
            public static int kq;
            public static int kg;
            public static int kp;

            public static int ka;
            public static int kf;
            public static int km;
            public static int kk;
            public static int ky;

            public static int kw;
            public static int kv;
            public static int kn;
            public static int kz;
            public static int yj;
            public static int yi;

            public static int yd;
            public static int yr;
            public static int yo;
            public static int yl;
            public static int yc;

            public static int ye;
            public static int ys;
            public static int yt;
            public static int yu;
            public static int yx;

            public static int yh;
            public static int yb;
            public static int yq;
            public static int yg;
            public static int yp;

            public static int ya;
            public static int yf;
            public static int ym;
            public static int yk;
            public static int yy;

            public static int yw;
            public static int yv;
            public static int yn;
            public static int yz;
            public static int wj;
            public static int wi;

            public static int wd;
            public static int wr;
            public static int wo;
            public static int wl;
            public static int wc;

            public static int we;
            public static int ws;
            public static int wt;
            public static int wu;
            public static int wx;

            public static int wh;
            public static int wb;
            public static int wq;
            public static int wg;
            public static int wp;
            public static int wa;

            /// <summary>
            /// Assigns every Keys field in declaration order. From j through mr the fields receive
            /// positive numbers between 2131230720 and 2131231275, scattered rather than in any
            /// order. From mo onward every field gets a small negative number, counting down from
            /// -3001 to -3096. The two kinds can be told apart by sign alone, but no positive value
            /// can be derived from a field's position.
            /// </summary>
            static Keys()
            {
                // j, the first statement, receives 2131231274, one below h's 2131231275, which is
                // the highest value in Keys. Neighbouring statements here are generally not
                // neighbouring numbers.
                j = 2131231274;
                i = 2131231238;
                d = 2131231259;
                r = 2131231240;
                o = 2131231262;
                l = 2131231252;
                c = 2131231261;
                e = 2131231228;
                s = 2131231237;
                t = 2131231268;
                u = 2131231064;
                x = 2131231225;
                h = 2131231275;
                b = 2131231223;
                q = 2131231224;
                g = 2131231236;
                p = 2131231269;
                // a gets 2131230903. The lowest Keys value belongs instead to ae, 2131230720,
                // assigned much later in the a group.
                a = 2131230903;
                f = 2131231059;
                m = 2131231243;
                k = 2131230788;
                y = 2131230787;
                w = 2131231061;
                v = 2131230789;
                n = 2131230825;
                z = 2131230899;
                ij = 2131230906;
                ii = 2131231270;
                id = 2131230838;
                ir = 2131230837;
                io = 2131231235;
                il = 2131231231;
                ic = 2131231060;
                ie = 2131231258;
                // The constructor must also write @is to assign the field named is. The statements
                // for @if, @in, @do and @as further down follow the same rule.
                @is = 2131231257;
                it = 2131230810;
                iu = 2131230954;
                ix = 2131230904;
                ih = 2131231248;
                ib = 2131230908;
                iq = 2131231263;
                ig = 2131231253;
                ip = 2131231233;
                ia = 2131231230;
                @if = 2131231254;
                im = 2131231247;
                ik = 2131230897;
                iy = 2131230901;
                iw = 2131230902;
                iv = 2131230900;
                @in = 2131231234;
                iz = 2131231251;
                dj = 2131231239;
                di = 2131231250;
                dd = 2131230804;
                dr = 2131230805;
                @do = 2131231260;
                dl = 2131231265;
                dc = 2131231241;
                de = 2131231273;
                ds = 2131230800;
                dt = 2131230905;
                du = 2131231244;
                dx = 2131230907;
                dh = 2131231264;
                db = 2131231266;
                dq = 2131231271;
                dg = 2131231229;
                dp = 2131231246;
                da = 2131231272;
                df = 2131231065;
                dm = 2131230853;
                dk = 2131231245;
                dy = 2131230876;
                dw = 2131231267;
                dv = 2131231226;
                dn = 2131231227;
                dz = 2131231232;
                rj = 2131231056;
                ri = 2131230849;
                rd = 2131231249;
                rr = 2131231242;
                ro = 2131230877;
                rl = 2131230722;
                rc = 2131230886;
                re = 2131230873;
                rs = 2131230961;
                rt = 2131230962;
                ru = 2131231094;
                rx = 2131231093;
                rh = 2131231058;
                rb = 2131230926;
                rq = 2131231074;
                rg = 2131231137;
                rp = 2131231136;
                ra = 2131230841;
                rf = 2131230856;
                rm = 2131230887;
                rk = 2131230874;
                ry = 2131231168;
                rw = 2131231169;
                rv = 2131231051;
                rn = 2131230790;
                rz = 2131231027;
                oj = 2131230912;
                oi = 2131230870;
                od = 2131230909;
                // or opens a block of the o group that, together with oa and of, fills 2131231138
                // to 2131231151 with exactly one field per number. oa is 2131231138, of
                // 2131231139, ot 2131231140 and ou 2131231141, rising to og at 2131231150 and op
                // at 2131231151. The other o fields, such as ob at 2131231120 and oq at
                // 2131231119, lie outside that block.
                or = 2131231144;
                oo = 2131231145;
                ol = 2131231148;
                oc = 2131231149;
                oe = 2131231142;
                os = 2131231143;
                ot = 2131231140;
                ou = 2131231141;
                ox = 2131231146;
                oh = 2131231147;
                ob = 2131231120;
                oq = 2131231119;
                og = 2131231150;
                op = 2131231151;
                oa = 2131231138;
                of = 2131231139;
                om = 2131231025;
                oy = 2131231069;
                ow = 2131230960;
                ov = 2131231066;
                on = 2131231115;
                oz = 2131231116;
                lj = 2131230890;
                li = 2131230821;
                ld = 2131231029;
                lr = 2131231002;
                lo = 2131231003;
                ll = 2131230946;
                lc = 2131230945;
                le = 2131231047;
                ls = 2131231104;
                lt = 2131230885;
                lu = 2131230847;
                lx = 2131230970;
                lh = 2131230980;
                lb = 2131230987;
                lq = 2131230971;
                lg = 2131230975;
                lp = 2131230973;
                la = 2131230972;
                lf = 2131231017;
                lm = 2131230813;
                lk = 2131230990;
                ly = 2131231011;
                lw = 2131231070;
                lv = 2131230795;
                ln = 2131230931;
                lz = 2131230934;
                cj = 2131230967;
                ci = 2131230966;
                cd = 2131230965;
                cr = 2131230999;
                co = 2131231001;
                cl = 2131231000;
                cc = 2131230932;
                // Adjacent Keys fields often take consecutive numbers in pairs, even though the
                // pairs themselves are scattered. ce is 2131231160 and cs 2131231161. ct and cu
                // then jump to 2131231212 and 2131231213, and cx and ch drop back to 2131231208
                // and 2131231209.
                ce = 2131231160;
                cs = 2131231161;
                ct = 2131231212;
                cu = 2131231213;
                cx = 2131231208;
                ch = 2131231209;
                cb = 2131231037;
                cq = 2131231068;
                cg = 2131231091;
                cp = 2131231009;
                ca = 2131231010;
                cf = 2131230834;
                cm = 2131230850;
                ck = 2131230725;
                cy = 2131230724;
                cw = 2131230867;
                cv = 2131230723;
                cn = 2131231008;
                cz = 2131230871;
                ej = 2131230982;
                ei = 2131230845;
                ed = 2131231024;
                er = 2131230914;
                eo = 2131230883;
                el = 2131231048;
                ec = 2131231063;
                ee = 2131231052;
                es = 2131231039;
                et = 2131231050;
                eu = 2131231125;
                ex = 2131231124;
                eh = 2131231043;
                afb = 2131231105;
                eq = 2131230989;
                eg = 2131231044;
                ep = 2131231045;
                ea = 2131231200;
                ef = 2131231201;
                em = 2131231180;
                ek = 2131231181;
                ey = 2131231210;
                ew = 2131231211;
                ev = 2131231113;
                en = 2131231114;
                ez = 2131231182;
                sj = 2131231183;
                si = 2131231174;
                sd = 2131231175;
                sr = 2131231172;
                so = 2131231173;
                sl = 2131231111;
                sc = 2131231112;
                se = 2131230928;
                ss = 2131230793;
                st = 2131230937;
                su = 2131230952;
                sx = 2131230881;
                sh = 2131230860;
                sb = 2131230993;
                sq = 2131231085;
                sg = 2131231222;
                sp = 2131230835;
                sa = 2131230913;
                sf = 2131230791;
                sm = 2131231164;
                sk = 2131231165;
                sy = 2131230948;
                sw = 2131231079;
                sv = 2131231078;
                sn = 2131231080;
                sz = 2131230918;
                tj = 2131230919;
                ti = 2131230852;
                td = 2131231073;
                tr = 2131231077;
                to = 2131231076;
                tl = 2131231106;
                tc = 2131230854;
                te = 2131230882;
                ts = 2131230794;
                tt = 2131230799;
                tu = 2131230842;
                tx = 2131231012;
                th = 2131230863;
                tb = 2131231133;
                tq = 2131231132;
                tg = 2131230944;
                tp = 2131231202;
                ta = 2131231203;
                tf = 2131230968;
                tm = 2131230951;
                tk = 2131230949;
                ty = 2131230950;
                tw = 2131231097;
                tv = 2131231098;
                tn = 2131231033;
                tz = 2131231095;
                uj = 2131231096;
                ui = 2131230896;
                ud = 2131231034;
                ur = 2131230786;
                uo = 2131230806;
                ul = 2131231067;
                uc = 2131230974;
                ue = 2131231099;
                us = 2131231219;
                ut = 2131231256;
                uu = 2131231255;
                ux = 2131230875;
                uh = 2131231176;
                ub = 2131231177;
                uq = 2131230879;
                ug = 2131230984;
                up = 2131231220;
                ua = 2131231103;
                uf = 2131231062;
                um = 2131231218;
                uk = 2131231075;
                uy = 2131230792;
                uw = 2131231190;
                uv = 2131231191;
                un = 2131230836;
                uz = 2131231082;
                xj = 2131231158;
                xi = 2131231159;
                xd = 2131231192;
                xr = 2131231193;
                xo = 2131230831;
                xl = 2131230895;
                xc = 2131230924;
                xe = 2131230988;
                xs = 2131230953;
                xt = 2131230862;
                xu = 2131230816;
                xx = 2131230823;
                xh = 2131230824;
                xb = 2131230889;
                xq = 2131230891;
                xg = 2131230920;
                xp = 2131230843;
                xa = 2131230921;
                xf = 2131231081;
                xm = 2131231055;
                xk = 2131231100;
                xy = 2131230826;
                xw = 2131230828;
                xv = 2131231196;
                xn = 2131231197;
                xz = 2131231198;
                hj = 2131231199;
                hi = 2131231184;
                hd = 2131231185;
                hr = 2131231194;
                ho = 2131231195;
                hl = 2131231215;
                hc = 2131231214;
                he = 2131231131;
                hs = 2131231130;
                ht = 2131231107;
                hu = 2131231108;
                hx = 2131231109;
                hh = 2131231110;
                hb = 2131231032;
                hq = 2131230814;
                hg = 2131230858;
                hp = 2131230983;
                ha = 2131230859;
                hf = 2131230798;
                hm = 2131231090;
                hk = 2131230797;
                hy = 2131230820;
                hw = 2131230819;
                hv = 2131231018;
                hn = 2131230869;
                hz = 2131231015;
                bj = 2131230917;
                bi = 2131231026;
                bd = 2131231166;
                br = 2131231167;
                bo = 2131230864;
                bl = 2131230933;
                bc = 2131231006;
                be = 2131231016;
                bs = 2131231007;
                bt = 2131230941;
                bu = 2131231046;
                bx = 2131230911;
                bh = 2131230760;
                bb = 2131230888;
                bq = 2131230818;
                bg = 2131231101;
                bp = 2131231084;
                ba = 2131230978;
                bf = 2131230956;
                bm = 2131230866;
                bk = 2131231170;
                by = 2131231171;
                bw = 2131231156;
                bv = 2131231157;
                // bn receives 2131231019, the same number as style.Transparent. The two fields
                // therefore compare equal, and a lookup keyed on the number alone cannot say which
                // name was meant.
                bn = 2131231019;
                bz = 2131231013;
                qj = 2131231072;
                qi = 2131230942;
                qd = 2131231036;
                qr = 2131230976;
                qo = 2131230977;
                ql = 2131230808;
                qc = 2131230957;
                qe = 2131230878;
                qs = 2131231020;
                qt = 2131230884;
                qu = 2131230985;
                qx = 2131230938;
                qh = 2131231004;
                qb = 2131231005;
                qq = 2131231021;
                qg = 2131230969;
                qp = 2131231022;
                qa = 2131231023;
                qf = 2131230930;
                qm = 2131231102;
                qk = 2131230947;
                qy = 2131231083;
                qw = 2131231087;
                qv = 2131231088;
                qn = 2131231086;
                qz = 2131230839;
                gj = 2131230955;
                gi = 2131230801;
                gd = 2131230915;
                gr = 2131230898;
                go = 2131231071;
                gl = 2131230851;
                gc = 2131230939;
                ge = 2131230893;
                gs = 2131230817;
                gt = 2131230892;
                gu = 2131230822;
                gx = 2131230844;
                gh = 2131230861;
                gb = 2131230796;
                gq = 2131231135;
                gg = 2131231134;
                gp = 2131230936;
                ga = 2131230812;
                gf = 2131230927;
                gm = 2131230807;
                gk = 2131231089;
                gy = 2131231092;
                gw = 2131230964;
                gv = 2131231152;
                gn = 2131231153;
                gz = 2131231216;
                pj = 2131231217;
                pi = 2131231154;
                pd = 2131231155;
                pr = 2131230935;
                po = 2131230832;
                pl = 2131230925;
                pc = 2131230981;
                pe = 2131230868;
                ps = 2131230830;
                pt = 2131230846;
                pu = 2131230872;
                px = 2131231014;
                ph = 2131230996;
                pb = 2131230995;
                pq = 2131230997;
                pg = 2131230998;
                pp = 2131231186;
                pa = 2131231187;
                pf = 2131231117;
                pm = 2131231118;
                pk = 2131231162;
                py = 2131231163;
                pw = 2131230929;
                pv = 2131231040;
                pn = 2131231041;
                pz = 2131231053;
                aj = 2131231054;
                ai = 2131230943;
                ad = 2131230958;
                ar = 2131230833;
                ao = 2131231204;
                al = 2131231205;
                ac = 2131230721;
                // ae holds 2131230720, the lowest positive Keys value. ac, on the line before,
                // holds 2131230721.
                ae = 2131230720;
                @as = 2131230880;
                at = 2131230855;
                au = 2131230979;
                ax = 2131230802;
                ah = 2131230803;
                ab = 2131231035;
                aq = 2131231178;
                ag = 2131231179;
                ap = 2131231127;
                aa = 2131231126;
                af = 2131230916;
                am = 2131231049;
                ak = 2131230991;
                ay = 2131230865;
                aw = 2131230922;
                av = 2131230809;
                an = 2131230940;
                az = 2131230894;
                fj = 2131231038;
                fi = 2131230811;
                fd = 2131231028;
                fr = 2131231057;
                fo = 2131231042;
                fl = 2131231030;
                fc = 2131230827;
                fe = 2131231031;
                fs = 2131230840;
                ft = 2131230923;
                fu = 2131230994;
                fx = 2131230986;
                fh = 2131230848;
                fb = 2131231188;
                fq = 2131231189;
                fg = 2131230910;
                fp = 2131230963;
                fa = 2131230857;
                ff = 2131230992;
                fm = 2131231221;
                fk = 2131231122;
                fy = 2131231123;
                fw = 2131231121;
                fv = 2131231128;
                fn = 2131231129;
                fz = 2131231206;
                mj = 2131231207;
                mi = 2131230959;
                md = 2131230815;
                // mr, at 2131230829, is the last positive Keys value. Every statement after it
                // assigns a negative number.
                mr = 2131230829;
                // mo starts the negative run at -3001. Each later field is one lower than the one
                // before, except at three places where numbers are skipped: -3010 and -3012 in the
                // m group, and -3032 and -3033 in the k group. Within the run, a field's value
                // therefore cannot be computed from its position alone.
                mo = -3001;
                ml = -3002;
                mc = -3003;
                me = -3004;
                ms = -3005;
                mt = -3006;
                mu = -3007;
                mx = -3008;
                mh = -3009;
                // Worked example: mh, on the line before, is -3009, yet mb here is -3011, and mq
                // on the next line is -3013. No field in Keys holds -3010 or -3012.
                mb = -3011;
                mq = -3013;
                mg = -3014;
                mp = -3015;
                ma = -3016;
                mf = -3017;
                mm = -3018;
                mk = -3019;
                my = -3020;
                mw = -3021;
                mv = -3022;
                mn = -3023;
                mz = -3024;
                kj = -3025;
                ki = -3026;
                kd = -3027;
                kr = -3028;
                ko = -3029;
                kl = -3030;
                kc = -3031;
                // ke gets -3034, right after kc's -3031, so no field holds -3032 or -3033. From
                // here to the end, the values fall by exactly one per statement.
                ke = -3034;
                ks = -3035;
                kt = -3036;
                ku = -3037;
                kx = -3038;
                kh = -3039;
                kb = -3040;
                kq = -3041;
                kg = -3042;
                kp = -3043;
                ka = -3044;
                kf = -3045;
                km = -3046;
                kk = -3047;
                ky = -3048;
                kw = -3049;
                kv = -3050;
                kn = -3051;
                kz = -3052;
                // The y group lies entirely in the negative run, from yj at -3053 to yz at -3078,
                // with no skipped number.
                yj = -3053;
                yi = -3054;
                yd = -3055;
                yr = -3056;
                yo = -3057;
                yl = -3058;
                yc = -3059;
                ye = -3060;
                ys = -3061;
                yt = -3062;
                yu = -3063;
                yx = -3064;
                yh = -3065;
                yb = -3066;
                yq = -3067;
                yg = -3068;
                yp = -3069;
                ya = -3070;
                yf = -3071;
                ym = -3072;
                yk = -3073;
                yy = -3074;
                yw = -3075;
                yv = -3076;
                yn = -3077;
                yz = -3078;
                // The w group, the last in Keys, runs from wj at -3079 down to wa at -3096. It has
                // 18 fields and stops at wa, where the other two-letter groups run through z.
                wj = -3079;
                wi = -3080;
                wd = -3081;
                wr = -3082;
                wo = -3083;
                wl = -3084;
                wc = -3085;
                we = -3086;
                ws = -3087;
                wt = -3088;
                wu = -3089;
                wx = -3090;
                wh = -3091;
                wb = -3092;
                wq = -3093;
                wg = -3094;
                wp = -3095;
                // wa receives -3096, the lowest Keys value and the final assignment. With the four
                // skipped numbers left out, 92 fields hold values between -3001 and -3096.
                wa = -3096;
            }
        }
    }
}
