/*
 * Holds localized interface text as plain string properties, grouped into classes by purpose.
 * Common is the root: its btn property carries button captions and its tip property carries
 * prompts, confirmations and limit messages. CombineKey, RemoteRecord, SoundQuantity and
 * RemoteSound each hold the labels for one set of options plus an error text. No class has a
 * constructor, a default value or any logic, so every property, nested ones included, is null
 * until something assigns it.
 */
namespace WinMRDCToolLibrary.AppConfig.Lang.Common
{
    /// <summary>
    /// 提示
    /// </summary>
    public class Tip
    {

        /// <summary>
        /// Every Tip member is an independent string auto-property; none is validated or derived
        /// from another, so each text must be supplied on its own.
        /// </summary>
        public string please_input { get; set; }

        public string please_input_file_name { get; set; }

        public string please_input_server_name { get; set; }

        public string server_name_input_rule_blank { get; set; }

        public string server_name_input_rule_slash { get; set; }

        public string cant_contain_address_split_chat { get; set; }

        public string not_docked { get; set; }

        public string match_server { get; set; }

        public string follow_rules { get; set; }

        public string please_enter_regular { get; set; }

        public string no_redrawing { get; set; }

        public string node_must_from_base { get; set; }

        public string please_open_or_create_file { get; set; }

        public string group_items { get; set; }

        public string expand_result { get; set; }

        public string expand_confirm { get; set; }

        public string expand_too_large { get; set; }

        public string please_input_show_name { get; set; }

        public string use_form_virtual_machine { get; set; }

        public string system_not_support_title_checkbox { get; set; }

        public string before_set_style_control_must_have_parent { get; set; }

        public string index_outindex { get; set; }

        public string column_cant_have_text { get; set; }

        public string unexpect_entry_method { get; set; }

        public string from_to_valid { get; set; }

        public string from_to_delete { get; set; }

        /// <summary>
        /// The five long tips are separate numbered properties rather than a collection, so code
        /// that shows them in sequence must name each one, and a sixth tip needs a new property.
        /// </summary>
        public string long_tip_1 { get; set; }

        public string long_tip_2 { get; set; }

        public string long_tip_3 { get; set; }

        public string long_tip_4 { get; set; }

        public string long_tip_5 { get; set; }

        public string setting_not_valid { get; set; }

        public string group_items_cant_delete { get; set; }

        public string count_of_server { get; set; }

        public string connect_to_without_server_reference { get; set; }

        public string default_format_setting_error { get; set; }

        public string disconnect_server_action_delete { get; set; }

        public string use_view_menu_hide_group { get; set; }

        public string select_server_to_connect { get; set; }

        public string used_in_these_nodes { get; set; }

        public string confirm_to_delete { get; set; }

        public string input_to_filter_server { get; set; }

        public string confirm_delete_activity_conversation { get; set; }

        public string custom_size { get; set; }

        /// <summary>
        /// Width, height and their size-limit entries are strings, so any numbers in them are
        /// display text only; this class checks no range.
        /// </summary>
        public string width { get; set; }

        public string height { get; set; }

        public string width_size_limit { get; set; }

        public string height_size_limit { get; set; }

        public string use_slide_not_scroll_bar { get; set; }

        public string slide_speed { get; set; }

        public string percent_limit { get; set; }

        public string auto_hide_time_limit { get; set; }

        public string auto_save_time_limit { get; set; }

        public string activity_exist_confirm { get; set; }

        public string cert_name { get; set; }

        public string please_input_cert_name { get; set; }

        public string is_keep_cert_name { get; set; }

        public string is_exists { get; set; }

        public string confirm_update { get; set; }

        public string config_file_is_exists { get; set; }

        public string searching_session { get; set; }

        public string cant_access_remote_session { get; set; }

        public string cant_enum_remote_session { get; set; }

        public string count_session { get; set; }

        public string refreshing { get; set; }

        public string before_open_server_success { get; set; }

        public string save_success_restart_effect { get; set; }
    }

    /// <summary>
    /// CombineKey keeps one label per option and a separate error text, but nothing here ties a
    /// label to an option value, so mapping a choice to its label falls to the code that reads it.
    /// </summary>
    public class CombineKey
    {
        public string this_pc { get; set; }

        public string remote_pc { get; set; }

        public string only_fullscreen { get; set; }

        public string error { get; set; }
    }

    /// <summary>
    /// RemoteRecord has the same shape, with two option labels and an error text.
    /// </summary>
    public class RemoteRecord
    {
        public string no_record { get; set; }

        public string record_from_this_pc { get; set; }

        public string error { get; set; }

    }

    /// <summary>
    /// SoundQuantity has three option labels and an error text.
    /// </summary>
    public class SoundQuantity
    {
        public string adjust { get; set; }

        public string highest { get; set; }

        public string medium { get; set; }

        public string error { get; set; }
    }

    /// <summary>
    /// RemoteSound likewise holds three option labels and an error text.
    /// </summary>
    public class RemoteSound
    {
        public string bring { get; set; }

        public string remain { get; set; }

        public string no_play { get; set; }

        public string error { get; set; }
    }
    /// <summary>
    /// 按钮
    /// </summary>
    public class Btn
    {

        /// <summary>
        /// Btn holds only caption text; it defines no actions and no link between a caption and the
        /// command it labels.
        /// </summary>
        public string confirm { get; set; }

        public string cancel { get; set; }

        public string add { get; set; }

        public string edit { get; set; }

        public string delete { get; set; }

        public string expand { get; set; }

        public string browser { get; set; }

        public string import { get; set; }

        public string edit_cert { get; set; }

        public string select_all { get; set; }

        public string connect_some_as { get; set; }

        public string connect_server { get; set; }

        public string connect_server_as { get; set; }

        public string reconnect_server { get; set; }

        public string disconnect_server { get; set; }

        public string select_server { get; set; }

        public string minimize{ get; set; }

        public string select { get; set; }

        public string find_server { get; set; }

        public string add_cert { get; set; }

        public string refresh { get; set; }
    }


    
    /// <summary>
    /// Common nests the two groups instead of flattening them, so text is reached through these two
    /// properties, as in btn.confirm or tip.please_input.
    /// </summary>
    public class Common
    {

        /// <summary>
        /// btn starts null, so reading any caption through it throws a NullReferenceException
        /// unless a Btn instance has been assigned first.
        /// </summary>
        public Btn btn { get; set; }

        /// <summary>
        /// tip follows the same rule: a Tip must be assigned before any message is read through it.
        /// </summary>
        public Tip tip { get; set; }
    }
}
