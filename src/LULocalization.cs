/*
 * Looks English screen texts up by key in a fixed table and falls back to the key itself. When
 * arguments are given, it fills placeholders through string.Format. The language code it reports
 * is constant.
 */
using System.Collections.Generic;

/// <summary>
/// The English texts of the uGUI screens by key; an unknown key shows as itself.
/// </summary>
public static class LULocalization
{
    /// <summary>
    /// Keys are matched case-sensitively. A value holding {0} expects one argument through the
    /// second Get.
    /// </summary>
    private static readonly Dictionary<string, string> table = new Dictionary<string, string> {
        { "OK", "OK" },
        { "Cancel", "Cancel" },
        { "Error", "Error" },
        { "Success", "Success" },
        { "Warning!", "Warning!" },
        { "Alarm", "Alarm" },
        { "alarm_set", "The alarm will ring at {0}." },
        { "amane_kotori", "Kotori's route is best played after Amane's. Start Kotori's route anyway?" },
        { "boughtbutcantplay", "You own this route. It opens when the common route reaches it." },
        { "bought", "Purchased" },
        { "comingsoon", "Coming soon" },
        { "cache_delete", "The downloaded data was made for another version and has been deleted." },
        { "dialog_title_body", "Return to the title screen? Progress since the last save will be lost." },
        { "newgame_confirm_title", "Start a new game? The current autosave will be overwritten." },
        { "no_startdata_body", "Could not reach the server. Please return to the title and try again." },
        { "purchase_already_warn", "You already own a passport. Buy the Club House pass anyway?" },
        { "purchase_success", "Thank you for your purchase!" },
        { "shopitem_fetch_error", "Could not load the store items. Please try again later." },
        { "save_confirm", "Save to this slot?" },
        { "overwrite_confirm", "Overwrite this save?" },
        { "load_confirm_title", "Load this save?" },
        { "load_confirm_novel", "Load this save? Progress since the last save will be lost." },
    };

    public static string Get(string key)
    {
        string text;
        // TryGetValue avoids an exception on a miss, so Get("Retry") returns "Retry" unchanged.
        return table.TryGetValue(key, out text) ? text : key;
    }

    public static string Get(string key, string[] args)
    {
        // Formats whatever Get returns, so Get("alarm_set", new[] { "7:00" }) yields "The alarm
        // will ring at 7:00.". A null args array makes string.Format throw.
        return string.Format(Get(key), args);
    }

    /// <summary>
    /// The language code sent to the server.
    /// </summary>
    public static string GetLanguage()
    {
        // Every call returns "en", whatever the device language.
        return "en";
    }
}
