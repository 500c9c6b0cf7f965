/*
 * Serves localized UI strings as read-only properties of one shared, bindable object. Each string
 * property calls GetResource, which takes the calling property's name as the resource key and
 * looks it up for the current Culture in an embedded resource set. Assigning a different Culture
 * stores it and raises PropertyChanged for the string properties one by one, then for Culture,
 * then once with an empty name, so bound views read their text again in the new language. The
 * event arguments for those notifications are built once as static fields and reused on every
 * change. Keeping a new string in step with the others means adding a property, its event-args
 * field and its raise in the Culture setter, all under the same name.
 */
using System.Globalization;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Fendemex.Mobile.Squad
{
    public class Locale : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the single instance once Instance has been read and stays null before that.
        /// Because the constructor is private, every caller, including the "Locale" entry App puts
        /// in the application resources, gets this same object and so shares its Culture and its
        /// PropertyChanged listeners.
        /// </summary>
        private static Locale instance;
        /// <summary>
        /// The null-coalescing assignment builds the object on the first read and hands back the
        /// stored one on every later read; no Culture assignment happens here, so the instance
        /// starts with the culture its field initializer captured.
        /// </summary>
        public static Locale Instance => instance ?? (instance = new Locale());

        /// <summary>
        /// Cache for the resource lookup object, filled on the first read of the ResourceManager
        /// property and then reused for every string and every culture, since the culture is passed
        /// to each lookup call rather than fixed in the manager.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Within this class it is raised only through the Culture setter, never when a single
        /// string is read; bindings to Locale properties subscribe here and read the named property
        /// again when it fires.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Captured from CultureInfo.CurrentCulture when the singleton is constructed, not read
        /// live, so a later change to the thread's current culture does not affect lookups until
        /// Culture is assigned. This is the formatting culture rather than CurrentUICulture: if
        /// CurrentCulture is de-DE, lookups start from de-DE even when the UI culture is different.
        /// </summary>
        private CultureInfo culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// Each event-args field is built once when the class is initialized and reused for every
        /// Culture change, so announcing a string does not allocate. nameof ties the stored name to
        /// the property below, so renaming a property renames its notification too; because the
        /// property name is also its resource key, such a rename changes the key that is looked up
        /// as well.
        /// </summary>
        private static readonly PropertyChangedEventArgs customization_melodydefinition_eventArgs = new PropertyChangedEventArgs(nameof(customization_melodydefinition));
        private static readonly PropertyChangedEventArgs customization_melodyassignment_eventArgs = new PropertyChangedEventArgs(nameof(customization_melodyassignment));
        private static readonly PropertyChangedEventArgs pagerstatus_pager_ready_eventArgs = new PropertyChangedEventArgs(nameof(pagerstatus_pager_ready));
        private static readonly PropertyChangedEventArgs mysquad_action_connectsquad_eventArgs = new PropertyChangedEventArgs(nameof(mysquad_action_connectsquad));
        private static readonly PropertyChangedEventArgs customization_display_eventArgs = new PropertyChangedEventArgs(nameof(customization_display));
        private static readonly PropertyChangedEventArgs tab_mysquad_eventArgs = new PropertyChangedEventArgs(nameof(tab_mysquad));
        private static readonly PropertyChangedEventArgs mysquad_button_readconfiguration_eventArgs = new PropertyChangedEventArgs(nameof(mysquad_button_readconfiguration));
        private static readonly PropertyChangedEventArgs mysquad_button_selectpager_eventArgs = new PropertyChangedEventArgs(nameof(mysquad_button_selectpager));
        private static readonly PropertyChangedEventArgs customization_operation_eventArgs = new PropertyChangedEventArgs(nameof(customization_operation));
        private static readonly PropertyChangedEventArgs menu_info_about_eventArgs = new PropertyChangedEventArgs(nameof(menu_info_about));
        private static readonly PropertyChangedEventArgs menu_settings_notification_eventArgs = new PropertyChangedEventArgs(nameof(menu_settings_notification));
        private static readonly PropertyChangedEventArgs menu_protocol_eventArgs = new PropertyChangedEventArgs(nameof(menu_protocol));
        private static readonly PropertyChangedEventArgs menu_quit_eventArgs = new PropertyChangedEventArgs(nameof(menu_quit));
        private static readonly PropertyChangedEventArgs menu_settings_eventArgs = new PropertyChangedEventArgs(nameof(menu_settings));
        private static readonly PropertyChangedEventArgs pagerstatus_bluetooth_notsupported_eventArgs = new PropertyChangedEventArgs(nameof(pagerstatus_bluetooth_notsupported));
        private static readonly PropertyChangedEventArgs pagerstatus_bluetooth_off_eventArgs = new PropertyChangedEventArgs(nameof(pagerstatus_bluetooth_off));
        private static readonly PropertyChangedEventArgs pagerstatus_bluetooth_nopermission_eventArgs = new PropertyChangedEventArgs(nameof(pagerstatus_bluetooth_nopermission));
        private static readonly PropertyChangedEventArgs pagerstatus_gateway_notreachable_eventArgs = new PropertyChangedEventArgs(nameof(pagerstatus_gateway_notreachable));
        private static readonly PropertyChangedEventArgs pagerstatus_pager_notselected_eventArgs = new PropertyChangedEventArgs(nameof(pagerstatus_pager_notselected));
        private static readonly PropertyChangedEventArgs pagerstatus_pager_notreachable_eventArgs = new PropertyChangedEventArgs(nameof(pagerstatus_pager_notreachable));
        private static readonly PropertyChangedEventArgs dialog_no_eventArgs = new PropertyChangedEventArgs(nameof(dialog_no));
        private static readonly PropertyChangedEventArgs dialog_yes_eventArgs = new PropertyChangedEventArgs(nameof(dialog_yes));
        private static readonly PropertyChangedEventArgs customization_melody_eventArgs = new PropertyChangedEventArgs(nameof(customization_melody));
        private static readonly PropertyChangedEventArgs tab_configuration_eventArgs = new PropertyChangedEventArgs(nameof(tab_configuration));
        private static readonly PropertyChangedEventArgs customization_operation_confirmationtone_eventArgs = new PropertyChangedEventArgs(nameof(customization_operation_confirmationtone));
        private static readonly PropertyChangedEventArgs customization_operation_keylock_eventArgs = new PropertyChangedEventArgs(nameof(customization_operation_keylock));
        private static readonly PropertyChangedEventArgs customization_operation_keytone_eventArgs = new PropertyChangedEventArgs(nameof(customization_operation_keytone));
        private static readonly PropertyChangedEventArgs customization_operation_keyvibration_eventArgs = new PropertyChangedEventArgs(nameof(customization_operation_keyvibration));
        private static readonly PropertyChangedEventArgs terminals_connect_eventArgs = new PropertyChangedEventArgs(nameof(terminals_connect));
        private static readonly PropertyChangedEventArgs terminals_disconnect_eventArgs = new PropertyChangedEventArgs(nameof(terminals_disconnect));
        private static readonly PropertyChangedEventArgs settings_notification_gateway_eventArgs = new PropertyChangedEventArgs(nameof(settings_notification_gateway));
        private static readonly PropertyChangedEventArgs settings_notification_open_eventArgs = new PropertyChangedEventArgs(nameof(settings_notification_open));
        private static readonly PropertyChangedEventArgs settings_notification_sound_eventArgs = new PropertyChangedEventArgs(nameof(settings_notification_sound));
        private static readonly PropertyChangedEventArgs settings_notification_vibration_eventArgs = new PropertyChangedEventArgs(nameof(settings_notification_vibration));
        private static readonly PropertyChangedEventArgs settings_notification_pager_eventArgs = new PropertyChangedEventArgs(nameof(settings_notification_pager));
        private static readonly PropertyChangedEventArgs pagerstatus_pager_inactive_eventArgs = new PropertyChangedEventArgs(nameof(pagerstatus_pager_inactive));
        private static readonly PropertyChangedEventArgs fontsize_big_eventArgs = new PropertyChangedEventArgs(nameof(fontsize_big));
        private static readonly PropertyChangedEventArgs fontsize_big_monospace_eventArgs = new PropertyChangedEventArgs(nameof(fontsize_big_monospace));
        private static readonly PropertyChangedEventArgs fontsize_small_eventArgs = new PropertyChangedEventArgs(nameof(fontsize_small));
        private static readonly PropertyChangedEventArgs fontsize_small_monospace_eventArgs = new PropertyChangedEventArgs(nameof(fontsize_small_monospace));
        private static readonly PropertyChangedEventArgs fontsize_standard_eventArgs = new PropertyChangedEventArgs(nameof(fontsize_standard));
        private static readonly PropertyChangedEventArgs fontsize_standard_20x4_eventArgs = new PropertyChangedEventArgs(nameof(fontsize_standard_20x4));
        private static readonly PropertyChangedEventArgs fontsize_standard_bold_eventArgs = new PropertyChangedEventArgs(nameof(fontsize_standard_bold));
        private static readonly PropertyChangedEventArgs fontsize_standard_monospace_eventArgs = new PropertyChangedEventArgs(nameof(fontsize_standard_monospace));
        private static readonly PropertyChangedEventArgs fontsize_unknown_eventArgs = new PropertyChangedEventArgs(nameof(fontsize_unknown));
        private static readonly PropertyChangedEventArgs customization_startup_eventArgs = new PropertyChangedEventArgs(nameof(customization_startup));
        private static readonly PropertyChangedEventArgs tab_terminals_eventArgs = new PropertyChangedEventArgs(nameof(tab_terminals));
        private static readonly PropertyChangedEventArgs customization_display_messagefont_eventArgs = new PropertyChangedEventArgs(nameof(customization_display_messagefont));
        private static readonly PropertyChangedEventArgs customization_display_scrollmessage_eventArgs = new PropertyChangedEventArgs(nameof(customization_display_scrollmessage));
        private static readonly PropertyChangedEventArgs customization_display_userline_eventArgs = new PropertyChangedEventArgs(nameof(customization_display_userline));
        private static readonly PropertyChangedEventArgs customization_display_wordwrap_eventArgs = new PropertyChangedEventArgs(nameof(customization_display_wordwrap));
        private static readonly PropertyChangedEventArgs customization_melodydefinition_name_eventArgs = new PropertyChangedEventArgs(nameof(customization_melodydefinition_name));
        private static readonly PropertyChangedEventArgs customization_melodydefinition_audio_eventArgs = new PropertyChangedEventArgs(nameof(customization_melodydefinition_audio));
        private static readonly PropertyChangedEventArgs customization_melodydefinition_beeper_eventArgs = new PropertyChangedEventArgs(nameof(customization_melodydefinition_beeper));
        private static readonly PropertyChangedEventArgs customization_melodydefinition_duration_eventArgs = new PropertyChangedEventArgs(nameof(customization_melodydefinition_duration));
        private static readonly PropertyChangedEventArgs customization_melodydefinition_led_eventArgs = new PropertyChangedEventArgs(nameof(customization_melodydefinition_led));
        private static readonly PropertyChangedEventArgs customization_melodydefinition_vibrator_eventArgs = new PropertyChangedEventArgs(nameof(customization_melodydefinition_vibrator));
        private static readonly PropertyChangedEventArgs customization_melodydefinition_volume_eventArgs = new PropertyChangedEventArgs(nameof(customization_melodydefinition_volume));
        private static readonly PropertyChangedEventArgs customization_startup_picture_eventArgs = new PropertyChangedEventArgs(nameof(customization_startup_picture));
        private static readonly PropertyChangedEventArgs customization_startup_text_eventArgs = new PropertyChangedEventArgs(nameof(customization_startup_text));
        private static readonly PropertyChangedEventArgs info_about_eventArgs = new PropertyChangedEventArgs(nameof(info_about));
        private static readonly PropertyChangedEventArgs info_about_copyright_eventArgs = new PropertyChangedEventArgs(nameof(info_about_copyright));
        private static readonly PropertyChangedEventArgs info_about_gateway_eventArgs = new PropertyChangedEventArgs(nameof(info_about_gateway));
        /// <summary>
        /// The name passed here must match the property exactly, since bindings compare it with the
        /// name they listen for; nameof makes the compiler reject any name that has no matching
        /// member, so a misspelling cannot slip through.
        /// </summary>
        private static readonly PropertyChangedEventArgs menu_eventArgs = new PropertyChangedEventArgs(nameof(menu));
        private static readonly PropertyChangedEventArgs menu_home_eventArgs = new PropertyChangedEventArgs(nameof(menu_home));
        private static readonly PropertyChangedEventArgs menu_info_eventArgs = new PropertyChangedEventArgs(nameof(menu_info));
        private static readonly PropertyChangedEventArgs menu_protocol_feedback_eventArgs = new PropertyChangedEventArgs(nameof(menu_protocol_feedback));
        private static readonly PropertyChangedEventArgs menu_protocol_hybrid_eventArgs = new PropertyChangedEventArgs(nameof(menu_protocol_hybrid));
        private static readonly PropertyChangedEventArgs protocol_feedback_eventArgs = new PropertyChangedEventArgs(nameof(protocol_feedback));
        private static readonly PropertyChangedEventArgs protocol_feedback_host_eventArgs = new PropertyChangedEventArgs(nameof(protocol_feedback_host));
        private static readonly PropertyChangedEventArgs protocol_feedback_id_eventArgs = new PropertyChangedEventArgs(nameof(protocol_feedback_id));
        private static readonly PropertyChangedEventArgs protocol_feedback_payload_eventArgs = new PropertyChangedEventArgs(nameof(protocol_feedback_payload));
        private static readonly PropertyChangedEventArgs protocol_feedback_port_eventArgs = new PropertyChangedEventArgs(nameof(protocol_feedback_port));
        private static readonly PropertyChangedEventArgs protocol_feedback_received_eventArgs = new PropertyChangedEventArgs(nameof(protocol_feedback_received));
        private static readonly PropertyChangedEventArgs protocol_feedback_reportedstatus_eventArgs = new PropertyChangedEventArgs(nameof(protocol_feedback_reportedstatus));
        private static readonly PropertyChangedEventArgs protocol_feedback_status_eventArgs = new PropertyChangedEventArgs(nameof(protocol_feedback_status));
        private static readonly PropertyChangedEventArgs protocol_hybrid_eventArgs = new PropertyChangedEventArgs(nameof(protocol_hybrid));
        private static readonly PropertyChangedEventArgs protocol_hybrid_address_eventArgs = new PropertyChangedEventArgs(nameof(protocol_hybrid_address));
        private static readonly PropertyChangedEventArgs protocol_hybrid_content_eventArgs = new PropertyChangedEventArgs(nameof(protocol_hybrid_content));
        private static readonly PropertyChangedEventArgs protocol_hybrid_id_eventArgs = new PropertyChangedEventArgs(nameof(protocol_hybrid_id));
        private static readonly PropertyChangedEventArgs protocol_hybrid_received_eventArgs = new PropertyChangedEventArgs(nameof(protocol_hybrid_received));
        private static readonly PropertyChangedEventArgs protocol_hybrid_reportedstatus_eventArgs = new PropertyChangedEventArgs(nameof(protocol_hybrid_reportedstatus));
        private static readonly PropertyChangedEventArgs protocol_hybrid_status_eventArgs = new PropertyChangedEventArgs(nameof(protocol_hybrid_status));
        private static readonly PropertyChangedEventArgs settings_notification_eventArgs = new PropertyChangedEventArgs(nameof(settings_notification));
        private static readonly PropertyChangedEventArgs customization_error_closed_eventArgs = new PropertyChangedEventArgs(nameof(customization_error_closed));
        private static readonly PropertyChangedEventArgs customization_error_timeout_eventArgs = new PropertyChangedEventArgs(nameof(customization_error_timeout));
        private static readonly PropertyChangedEventArgs customization_error_unknown_eventArgs = new PropertyChangedEventArgs(nameof(customization_error_unknown));
        private static readonly PropertyChangedEventArgs customization_melodydefinition_duration_endless_eventArgs = new PropertyChangedEventArgs(nameof(customization_melodydefinition_duration_endless));
        private static readonly PropertyChangedEventArgs dialog_ok_eventArgs = new PropertyChangedEventArgs(nameof(dialog_ok));
        private static readonly PropertyChangedEventArgs menu_quit_confirmation_eventArgs = new PropertyChangedEventArgs(nameof(menu_quit_confirmation));
        private static readonly PropertyChangedEventArgs info_analysisreport_eventArgs = new PropertyChangedEventArgs(nameof(info_analysisreport));
        private static readonly PropertyChangedEventArgs info_analysisreport_contact_eventArgs = new PropertyChangedEventArgs(nameof(info_analysisreport_contact));
        private static readonly PropertyChangedEventArgs info_analysisreport_description_eventArgs = new PropertyChangedEventArgs(nameof(info_analysisreport_description));
        private static readonly PropertyChangedEventArgs info_analysisreport_include_eventArgs = new PropertyChangedEventArgs(nameof(info_analysisreport_include));
        private static readonly PropertyChangedEventArgs info_analysisreport_include_database_eventArgs = new PropertyChangedEventArgs(nameof(info_analysisreport_include_database));
        private static readonly PropertyChangedEventArgs info_analysisreport_include_runtimelog_eventArgs = new PropertyChangedEventArgs(nameof(info_analysisreport_include_runtimelog));
        private static readonly PropertyChangedEventArgs info_analysisreport_send_eventArgs = new PropertyChangedEventArgs(nameof(info_analysisreport_send));
        /// <summary>
        /// The Android and iOS variants each have their own notification, and both are raised on
        /// every change whatever platform the code runs on.
        /// </summary>
        private static readonly PropertyChangedEventArgs settings_notification_error_open_android_eventArgs = new PropertyChangedEventArgs(nameof(settings_notification_error_open_android));
        private static readonly PropertyChangedEventArgs settings_notification_error_open_ios_eventArgs = new PropertyChangedEventArgs(nameof(settings_notification_error_open_ios));
        private static readonly PropertyChangedEventArgs batteryoptimization_error_all_eventArgs = new PropertyChangedEventArgs(nameof(batteryoptimization_error_all));
        private static readonly PropertyChangedEventArgs batteryoptimization_error_manual_eventArgs = new PropertyChangedEventArgs(nameof(batteryoptimization_error_manual));
        private static readonly PropertyChangedEventArgs help_uri_eventArgs = new PropertyChangedEventArgs(nameof(help_uri));
        private static readonly PropertyChangedEventArgs menu_info_help_eventArgs = new PropertyChangedEventArgs(nameof(menu_info_help));
        /// <summary>
        /// Notification for Culture itself; the setter raises it after the string notifications, so
        /// a listener that reacts to Culture finds the strings already announced.
        /// </summary>
        private static readonly PropertyChangedEventArgs Culture_eventArgs = new PropertyChangedEventArgs(nameof(Culture));

        /// <summary>
        /// Every string lookup reads this value, so assigning it is the single switch that changes
        /// the language of all bound text at once.
        /// </summary>
        public CultureInfo Culture
        {
            // Returns the stored culture as it is, which is null after a null assignment; no
            // fallback to a current culture happens here.
            get => culture;
            set
            {
                // Object.Equals is null-safe and calls CultureInfo.Equals, which compares the
                // cultures by name and comparison rules, so assigning new CultureInfo("fr-FR")
                // while fr-FR is current returns here without storing the new object. Assigning
                // null while a culture is set passes this check.
                if (Equals(culture, value))
                {
                    // Returning early also skips the blanket empty-name notification, so listeners
                    // see no event at all for an assignment of an equal culture.
                    return;
                }
                // Stored before any event is raised so a handler reading a string property already
                // gets the new language. A null value is stored too; ResourceManager.GetString
                // then looks up with the current UI culture.
                culture = value;

                // Handlers run synchronously on the thread that assigns Culture, one notification
                // after another, before the setter returns. If a handler throws, the remaining
                // notifications are skipped while the new culture stays stored.
                OnPropertyChanged(customization_melodydefinition_eventArgs);
				OnPropertyChanged(customization_melodyassignment_eventArgs);
				OnPropertyChanged(pagerstatus_pager_ready_eventArgs);
				OnPropertyChanged(mysquad_action_connectsquad_eventArgs);
				OnPropertyChanged(customization_display_eventArgs);
				OnPropertyChanged(tab_mysquad_eventArgs);
				OnPropertyChanged(mysquad_button_readconfiguration_eventArgs);
				OnPropertyChanged(mysquad_button_selectpager_eventArgs);
				OnPropertyChanged(customization_operation_eventArgs);
				OnPropertyChanged(menu_info_about_eventArgs);
				OnPropertyChanged(menu_settings_notification_eventArgs);
				OnPropertyChanged(menu_protocol_eventArgs);
				OnPropertyChanged(menu_quit_eventArgs);
				OnPropertyChanged(menu_settings_eventArgs);
				OnPropertyChanged(pagerstatus_bluetooth_notsupported_eventArgs);
				OnPropertyChanged(pagerstatus_bluetooth_off_eventArgs);
				OnPropertyChanged(pagerstatus_bluetooth_nopermission_eventArgs);
				OnPropertyChanged(pagerstatus_gateway_notreachable_eventArgs);
				OnPropertyChanged(pagerstatus_pager_notselected_eventArgs);
				OnPropertyChanged(pagerstatus_pager_notreachable_eventArgs);
				OnPropertyChanged(dialog_no_eventArgs);
				OnPropertyChanged(dialog_yes_eventArgs);
				OnPropertyChanged(customization_melody_eventArgs);
				OnPropertyChanged(tab_configuration_eventArgs);
				OnPropertyChanged(customization_operation_confirmationtone_eventArgs);
				OnPropertyChanged(customization_operation_keylock_eventArgs);
				OnPropertyChanged(customization_operation_keytone_eventArgs);
				OnPropertyChanged(customization_operation_keyvibration_eventArgs);
				OnPropertyChanged(terminals_connect_eventArgs);
				OnPropertyChanged(terminals_disconnect_eventArgs);
				OnPropertyChanged(settings_notification_gateway_eventArgs);
				OnPropertyChanged(settings_notification_open_eventArgs);
				OnPropertyChanged(settings_notification_sound_eventArgs);
				OnPropertyChanged(settings_notification_vibration_eventArgs);
				OnPropertyChanged(settings_notification_pager_eventArgs);
				OnPropertyChanged(pagerstatus_pager_inactive_eventArgs);
				OnPropertyChanged(fontsize_big_eventArgs);
				OnPropertyChanged(fontsize_big_monospace_eventArgs);
				OnPropertyChanged(fontsize_small_eventArgs);
				OnPropertyChanged(fontsize_small_monospace_eventArgs);
				OnPropertyChanged(fontsize_standard_eventArgs);
				OnPropertyChanged(fontsize_standard_20x4_eventArgs);
				OnPropertyChanged(fontsize_standard_bold_eventArgs);
				OnPropertyChanged(fontsize_standard_monospace_eventArgs);
				OnPropertyChanged(fontsize_unknown_eventArgs);
				OnPropertyChanged(customization_startup_eventArgs);
				OnPropertyChanged(tab_terminals_eventArgs);
				OnPropertyChanged(customization_display_messagefont_eventArgs);
				OnPropertyChanged(customization_display_scrollmessage_eventArgs);
				OnPropertyChanged(customization_display_userline_eventArgs);
				OnPropertyChanged(customization_display_wordwrap_eventArgs);
				OnPropertyChanged(customization_melodydefinition_name_eventArgs);
				OnPropertyChanged(customization_melodydefinition_audio_eventArgs);
				OnPropertyChanged(customization_melodydefinition_beeper_eventArgs);
				OnPropertyChanged(customization_melodydefinition_duration_eventArgs);
				OnPropertyChanged(customization_melodydefinition_led_eventArgs);
				OnPropertyChanged(customization_melodydefinition_vibrator_eventArgs);
				OnPropertyChanged(customization_melodydefinition_volume_eventArgs);
				OnPropertyChanged(customization_startup_picture_eventArgs);
				OnPropertyChanged(customization_startup_text_eventArgs);
				OnPropertyChanged(info_about_eventArgs);
				OnPropertyChanged(info_about_copyright_eventArgs);
				OnPropertyChanged(info_about_gateway_eventArgs);
				OnPropertyChanged(menu_eventArgs);
				OnPropertyChanged(menu_home_eventArgs);
				OnPropertyChanged(menu_info_eventArgs);
				OnPropertyChanged(menu_protocol_feedback_eventArgs);
				OnPropertyChanged(menu_protocol_hybrid_eventArgs);
				OnPropertyChanged(protocol_feedback_eventArgs);
				OnPropertyChanged(protocol_feedback_host_eventArgs);
				OnPropertyChanged(protocol_feedback_id_eventArgs);
				OnPropertyChanged(protocol_feedback_payload_eventArgs);
				OnPropertyChanged(protocol_feedback_port_eventArgs);
				OnPropertyChanged(protocol_feedback_received_eventArgs);
				OnPropertyChanged(protocol_feedback_reportedstatus_eventArgs);
				OnPropertyChanged(protocol_feedback_status_eventArgs);
				OnPropertyChanged(protocol_hybrid_eventArgs);
				OnPropertyChanged(protocol_hybrid_address_eventArgs);
				OnPropertyChanged(protocol_hybrid_content_eventArgs);
				OnPropertyChanged(protocol_hybrid_id_eventArgs);
				OnPropertyChanged(protocol_hybrid_received_eventArgs);
				OnPropertyChanged(protocol_hybrid_reportedstatus_eventArgs);
				OnPropertyChanged(protocol_hybrid_status_eventArgs);
				OnPropertyChanged(settings_notification_eventArgs);
				OnPropertyChanged(customization_error_closed_eventArgs);
				OnPropertyChanged(customization_error_timeout_eventArgs);
				OnPropertyChanged(customization_error_unknown_eventArgs);
				OnPropertyChanged(customization_melodydefinition_duration_endless_eventArgs);
				OnPropertyChanged(dialog_ok_eventArgs);
				OnPropertyChanged(menu_quit_confirmation_eventArgs);
				OnPropertyChanged(info_analysisreport_eventArgs);
				OnPropertyChanged(info_analysisreport_contact_eventArgs);
				OnPropertyChanged(info_analysisreport_description_eventArgs);
				OnPropertyChanged(info_analysisreport_include_eventArgs);
				OnPropertyChanged(info_analysisreport_include_database_eventArgs);
				OnPropertyChanged(info_analysisreport_include_runtimelog_eventArgs);
				OnPropertyChanged(info_analysisreport_send_eventArgs);
				OnPropertyChanged(settings_notification_error_open_android_eventArgs);
				OnPropertyChanged(settings_notification_error_open_ios_eventArgs);
				OnPropertyChanged(batteryoptimization_error_all_eventArgs);
				OnPropertyChanged(batteryoptimization_error_manual_eventArgs);
				OnPropertyChanged(help_uri_eventArgs);
				OnPropertyChanged(menu_info_help_eventArgs);
				OnPropertyChanged(Culture_eventArgs);

                // An empty property name tells listeners that follow the INotifyPropertyChanged
                // convention that every property has changed, so such listeners refresh everything
                // once more after the single notifications, including any string property whose
                // own raise is not listed above. Unlike the others, this args object is created
                // anew on each change.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
            }
        }

        /// <summary>
        /// Private so Instance is the only source of a Locale; the event-args fields are static and
        /// the culture field is initialized inline, so nothing is left to set here.
        /// </summary>
        private Locale()
        {
        }

        /// <summary>
        /// Created on first use from the embedded resources with this base name in the assembly
        /// that contains Locale; culture-specific satellite assemblies for the same base name
        /// supply the translated values. The expression writes the field on every read, storing the
        /// same object again after the first.
        /// </summary>
        private static ResourceManager ResourceManager => resourceMan =
            resourceMan ?? new ResourceManager(
                "Fendemex.Mobile.Squad.Resources",
                typeof(Locale).GetTypeInfo().Assembly
            );

        /// <summary>
        /// CallerMemberName fills propertyName with the name of the calling property, so each
        /// getter turns into a lookup of its own name: reading dialog_yes calls GetResource() and
        /// asks for key "dialog_yes" in Culture. For a culture such as de-AT, a key absent from the
        /// de-AT resources is sought in de and then in the neutral resources; a key found in none
        /// of them yields null. An explicit argument would bypass the caller name.
        /// </summary>
        private string GetResource([CallerMemberName] string propertyName = null) => ResourceManager.GetString(propertyName, Culture);
        
		/// <summary>
		/// Every string property follows this pattern: no backing field and no caching, so each
		/// read performs a new lookup against the Culture current at that moment, and the text
		/// cannot be set from outside.
		/// </summary>
		public string customization_melodydefinition => GetResource();
		public string customization_melodyassignment => GetResource();
		public string pagerstatus_pager_ready => GetResource();
		public string mysquad_action_connectsquad => GetResource();
		public string customization_display => GetResource();
		public string tab_mysquad => GetResource();
		public string mysquad_button_readconfiguration => GetResource();
		public string mysquad_button_selectpager => GetResource();
		public string customization_operation => GetResource();
		public string menu_info_about => GetResource();
		public string menu_settings_notification => GetResource();
		public string menu_protocol => GetResource();
		public string menu_quit => GetResource();
		public string menu_settings => GetResource();
		public string pagerstatus_bluetooth_notsupported => GetResource();
		public string pagerstatus_bluetooth_off => GetResource();
		public string pagerstatus_bluetooth_nopermission => GetResource();
		public string pagerstatus_gateway_notreachable => GetResource();
		public string pagerstatus_pager_notselected => GetResource();
		public string pagerstatus_pager_notreachable => GetResource();
		public string dialog_no => GetResource();
		public string dialog_yes => GetResource();
		public string customization_melody => GetResource();
		public string tab_configuration => GetResource();
		public string customization_operation_confirmationtone => GetResource();
		public string customization_operation_keylock => GetResource();
		public string customization_operation_keytone => GetResource();
		public string customization_operation_keyvibration => GetResource();
		public string terminals_connect => GetResource();
		public string terminals_disconnect => GetResource();
		public string settings_notification_gateway => GetResource();
		public string settings_notification_open => GetResource();
		public string settings_notification_sound => GetResource();
		public string settings_notification_vibration => GetResource();
		public string settings_notification_pager => GetResource();
		public string pagerstatus_pager_inactive => GetResource();
		public string fontsize_big => GetResource();
		public string fontsize_big_monospace => GetResource();
		public string fontsize_small => GetResource();
		public string fontsize_small_monospace => GetResource();
		public string fontsize_standard => GetResource();
		/// <summary>
		/// The key carries the digits and letter exactly as written in the property name,
		/// fontsize_standard_20x4, since the name is passed to the lookup unchanged.
		/// </summary>
		public string fontsize_standard_20x4 => GetResource();
		public string fontsize_standard_bold => GetResource();
		public string fontsize_standard_monospace => GetResource();
		public string fontsize_unknown => GetResource();
		public string customization_startup => GetResource();
		public string tab_terminals => GetResource();
		public string customization_display_messagefont => GetResource();
		public string customization_display_scrollmessage => GetResource();
		public string customization_display_userline => GetResource();
		public string customization_display_wordwrap => GetResource();
		public string customization_melodydefinition_name => GetResource();
		public string customization_melodydefinition_audio => GetResource();
		public string customization_melodydefinition_beeper => GetResource();
		public string customization_melodydefinition_duration => GetResource();
		public string customization_melodydefinition_led => GetResource();
		public string customization_melodydefinition_vibrator => GetResource();
		public string customization_melodydefinition_volume => GetResource();
		public string customization_startup_picture => GetResource();
		public string customization_startup_text => GetResource();
		public string info_about => GetResource();
		public string info_about_copyright => GetResource();
		public string info_about_gateway => GetResource();
		/// <summary>
		/// A one-word key, menu; it stays distinct from the menu_ keys because lookups match whole
		/// names, not prefixes.
		/// </summary>
		public string menu => GetResource();
		public string menu_home => GetResource();
		public string menu_info => GetResource();
		public string menu_protocol_feedback => GetResource();
		public string menu_protocol_hybrid => GetResource();
		public string protocol_feedback => GetResource();
		public string protocol_feedback_host => GetResource();
		public string protocol_feedback_id => GetResource();
		public string protocol_feedback_payload => GetResource();
		public string protocol_feedback_port => GetResource();
		public string protocol_feedback_received => GetResource();
		public string protocol_feedback_reportedstatus => GetResource();
		public string protocol_feedback_status => GetResource();
		public string protocol_hybrid => GetResource();
		public string protocol_hybrid_address => GetResource();
		public string protocol_hybrid_content => GetResource();
		public string protocol_hybrid_id => GetResource();
		public string protocol_hybrid_received => GetResource();
		public string protocol_hybrid_reportedstatus => GetResource();
		public string protocol_hybrid_status => GetResource();
		public string settings_notification => GetResource();
		public string customization_error_closed => GetResource();
		public string customization_error_timeout => GetResource();
		public string customization_error_unknown => GetResource();
		public string customization_melodydefinition_duration_endless => GetResource();
		public string dialog_ok => GetResource();
		public string menu_quit_confirmation => GetResource();
		public string info_analysisreport => GetResource();
		public string info_analysisreport_contact => GetResource();
		public string info_analysisreport_description => GetResource();
		public string info_analysisreport_include => GetResource();
		public string info_analysisreport_include_database => GetResource();
		public string info_analysisreport_include_runtimelog => GetResource();
		public string info_analysisreport_send => GetResource();
		/// <summary>
		/// Both platform variants are exposed on every platform; nothing in this class picks
		/// between them, so the caller chooses which one to show.
		/// </summary>
		public string settings_notification_error_open_android => GetResource();
		public string settings_notification_error_open_ios => GetResource();
		public string batteryoptimization_error_all => GetResource();
		public string batteryoptimization_error_manual => GetResource();
		/// <summary>
		/// Returned as a plain string like every other entry, so it can differ per culture and has
		/// to be turned into a Uri by whoever opens it.
		/// </summary>
		public string help_uri => GetResource();
		public string menu_info_help => GetResource();

        /// <summary>
        /// Raises PropertyChanged with a prebuilt args object; the null-conditional call reads the
        /// delegate once and does nothing when no one is subscribed.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
