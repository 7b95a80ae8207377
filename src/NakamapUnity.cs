/*
 * Wraps an Android Java bridge class so Unity C# code can open the Nakamap chat, group, invite and
 * ranking screens and send user, group, friend, stamp and ranking requests. Each forwarding method
 * builds a new AndroidJavaClass from the same bridge class name and calls one static Java method
 * with its arguments passed through. The only conversions are lists of ids joined with commas,
 * enums cast to int, and one bool turned into 1 or 0. Overloads that take a screen position and an
 * ArrowDirection forward to the overload without them. Some methods only write Debug.Log messages
 * and never reach the Java side.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Font: Courier New 30pt
// Copy: http://www.network-science.de/ascii/
//
// _   _    _    _  _    _    __  __    _    ____     _   _ _   _ ___ _______   __
//| \ | |  / \  | |/ \  / \  |  \/  |  / \  |  _ \   | | | | \ | |_ _|  ___\ \ / /
//|  \| | / _ \ | ' // _ \ | |\/| | / _ \ | |_) |  | | | |  \| || || |_   \ V / 
//| |\  |/ ___ \| . \/ ___ \| |  | |/ ___ \|  __/   | |_| | |\  || ||  _|   | |  
//|_| \_/_/   \_|_|\_\_/   \_|_|  |_/_/   \_|_|       \___/|_| \_|___|_|    |_|  
public class NakamapUnity {

    /// <summary>
    /// The status codes are strings, not ints, so any comparison against them is a string
    /// comparison: "0" for Success, "100" for NetworkError, "101" for ResponseError and "102" for
    /// FatalError.
    /// </summary>
    public static class NKAPIStatusCode {
        public static string Success       = "0";
        public static string NetworkError  = "100";
        public static string ResponseError = "101";
        public static string FatalError    = "102";
    }

    /// <summary>
    /// The members take the values Up = 0, Left = 1 and Right = 2. In this class the enum appears
    /// only in the position overloads, which do not pass it on.
    /// </summary>
    public enum ArrowDirection {
        Up = 0,
        Left,
        Right,
    }

    /**
     * Showing Community view
     */
    public static void NakamapChatView() {
        // The bridge class is looked up by its fully qualified Java name on every call. Renaming
        // or moving the Java class means changing this string in every method of the class.
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // The parameterless form sends false, so it opens the same view as NakamapChatView(false).
        nakaBridge.CallStatic("NakamapChatView", false);
    }
    public static void NakamapChatView(bool isPrivateGroupList) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        nakaBridge.CallStatic("NakamapChatView", isPrivateGroupList);
    }
    /// <summary>
    /// Forwards to the parameterless overload, so the Java call is the same as NakamapChatView(),
    /// with false for the private group list.
    /// </summary>
    public static void NakamapChatView(float origin_x, float origin_y, ArrowDirection direction) {
        NakamapChatView();
    }
    /// <summary>
    /// Forwards only isPrivateGroupList, so this produces the same Java call as
    /// NakamapChatView(bool).
    /// </summary>
    public static void NakamapChatView(float origin_x, float origin_y, ArrowDirection direction, bool isPrivateGroupList) {
        NakamapChatView(isPrivateGroupList);
    }

    /**
     * Showing View with Specific Group
     */
    public static void NakamapOpenChatWithGroupId(string group_ex_id) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // The group id is passed as a single string argument. The Java method name must match this
        // string exactly.
        nakaBridge.CallStatic("NakamapOpenChatWithGroupId", group_ex_id);
    }
    /// <summary>
    /// Produces the same Java call as the one-argument overload.
    /// </summary>
    public static void NakamapOpenChatWithGroupId(string group_ex_id, float origin_x, float origin_y, ArrowDirection direction) {
        NakamapOpenChatWithGroupId(group_ex_id);
    }

    /**
     * Creating New Group
     */
    public static void NakamapOpenChatWithGroupName(string group_ex_id, string group_name) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Passes two strings in this order: the group id first and the group name second. Swapping
        // them on either side would mix up id and name.
        nakaBridge.CallStatic("NakamapOpenChatWithGroupName", group_ex_id, group_name);
    }
    /// <summary>
    /// Only the id and name reach the Java side, as in the two-argument overload.
    /// </summary>
    public static void NakamapOpenChatWithGroupName(string group_ex_id, string group_name, float origin_x, float origin_y, ArrowDirection direction) {
        NakamapOpenChatWithGroupName(group_ex_id, group_name);
    }

    /**
     * Showing Chat View With Specific Group and setting prefilled string
     */
    public static void NakamapOpenChatWithMessage(string group_ex_id, string message) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // The message goes along as the second argument, after the group id.
        nakaBridge.CallStatic("NakamapOpenChatWithMessage", group_ex_id, message);
    }
    public static void NakamapOpenChatWithMessage(string group_ex_id, string message, float origin_x, float origin_y, ArrowDirection direction) {
        NakamapOpenChatWithMessage(group_ex_id, message);
    }

    /**
     * Showing Invitation View with Specific URL
     */
    public static void NakamapOpenInvite(string url) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Sends the url as a single string, with no checks on the C# side.
        nakaBridge.CallStatic("NakamapOpenInvite", url);
    }
    public static void NakamapOpenInvite(string url, float origin_x, float origin_y, ArrowDirection direction) {
        NakamapOpenInvite(url);
    }

    /**
     * Showing Ranking View
     */
    public static void NakamapOpenRanking() {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Calls the Java method with no arguments.
        nakaBridge.CallStatic("NakamapOpenRanking");
    }
    public static void NakamapOpenRanking(float origin_x, float origin_y, ArrowDirection direction) {
        NakamapOpenRanking();
    }

    /**
     * Showing Ranking View with Specific Ranking id
     */
    public static void NakamapOpenRankingEntries(string ranking_id) {
        // The Java method name here is NakamapOpenRankingWithRankingId, which differs from the C#
        // method name. A search for the C# name will not find the Java target.
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        nakaBridge.CallStatic("NakamapOpenRankingWithRankingId", ranking_id);
    }
    public static void NakamapOpenRankingEntries(string ranking_id, float origin_x, float origin_y, ArrowDirection direction) {
        // Position and arrow are dropped; only ranking_id reaches the plugin.
        NakamapOpenRankingEntries(ranking_id);
    }

    public static bool NakamapIsReady() {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        
        // Only a Java return value of exactly 1 counts as ready. A return of 0, 2 or any other int
        // gives false.
        return nakaBridge.CallStatic<int>("NakamapIsReady") == 1;
    }

    public static bool NakamapIsInstalled() {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");

        
        // The same int-to-bool rule applies: only 1 means installed.
        return nakaBridge.CallStatic<int>("NakamapIsInstalled") == 1;
    }

    /**
     * Only For DEBUGGING: Show dialog with reset function
     */
    public static void NakamapUserReset() {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        nakaBridge.CallStatic("NakamapUserReset");
    }
    /**
     * DEPRECATED: IMPORTANT: For MIGRATION ONLY.
     */
    public static void NakamapSetClientId(string client_id) {
        // Logs and returns without any Java call, so client_id has no effect on Android.
        Debug.Log("NakamapSetClientId is iOS only");
    }

    public static void NakamapSetAccountBaseName(string user_name) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // The user name goes to the Java side as a single string.
        nakaBridge.CallStatic("NakamapSetAccountBaseName", user_name);
    }

    public static void NakamapSetInvitation(string message_title, string download_url) {
        // Only logs. Neither argument is used, and nothing is sent to the Java side.
        Debug.Log("NakamapSetInvitation does not currently support.");
    }
    public static void NakamapSetInvitationWithCode(string message_title, string download_url, string code) {
        // Only logs, like NakamapSetInvitation. The code argument also goes nowhere.
        Debug.Log("NakamapSetInvitationWithCode does not currently support.");
    }

    public static void NakamapSetInvitationText(string invitation_text) {
        // On Android the invitation text comes from a string resource, not from invitation_text.
        // These three log lines tell the developer which resource to replace, with an example
        // element.
        Debug.Log("In Android, please replace string resource named lobisdk_invitation_message.");
        Debug.Log("ex.");
        Debug.Log("<string name=\"lobisdk_invitation_message\">message for invitation</string>");
    }

    /**
     * DEPRECATED: DEGACY Support for IOS
     */
    public static void NakamapSetInvitationURL(string invitation_url) {
        // Logs and returns. The url is not used on Android.
        Debug.Log("NakamapSetInvitationURL is iOS only.");
    }

    /**
     * For REGISTERING USER
     * When users returns user id is returned for which you can identity the user in the future.
     * Should store the returned id into save data on your application.
     */
    public static void NakamapSignupWithBaseName(string game_object_name, string callback_method_name, string id, string user_name) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // game_object_name and callback_method_name go to the Java side ahead of id and user_name.
        // The returned user id that the doc comment describes does not come back through this void
        // method.
        nakaBridge.CallStatic("NakamapSignupWithBaseName", game_object_name, callback_method_name, id, user_name);
    }

    public static void NakamapSignupWithEncryptedExternalId(string game_object_name, string callback_method_name, string id, string user_name,string encrypted_ex_id, string iv) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // The six arguments are passed in declaration order. The encrypted id and its iv are
        // forwarded as given, with no encoding or checks in C#.
        nakaBridge.CallStatic("NakamapSignupWithEncryptedExternalId", game_object_name, callback_method_name, id, user_name, encrypted_ex_id, iv);
    }

    public static void NakamapUpdateEncryptedExternalId(string game_object_name, string callback_method_name, string id,
            string encrypted_ex_id, string iv) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Takes the same callback pair and id as signup, followed by the new encrypted id and iv.
        // There is no user name in this call.
        nakaBridge.CallStatic("NakamapUpdateEncryptedExternalId", game_object_name, callback_method_name, id, encrypted_ex_id, iv);
    }

    public static void NakamapUpdateUserName(string game_object_name, string callback_method_name, string id, string user_name) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Passes four strings in order: object name, callback method, id and the new user name.
        nakaBridge.CallStatic("NakamapUpdateUserName", game_object_name, callback_method_name, id, user_name);
    }

    public static void NakamapUpdateUserIcon(string game_object_name, string callback_method_name, string id, string file_path) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // file_path is forwarded as a plain string. Whether the file exists is not checked here.
        nakaBridge.CallStatic("NakamapUpdateUserIcon", game_object_name, callback_method_name, id, file_path);
    }

    public static void NakamapGetUnreadGroupCount(string game_object_name, string callback_method_name, string id){
        // Logs "Not supported yet" and returns. The named callback is not reached from this
        // method.
        Debug.Log("Not supported yet");
    }

    public static void NakamapPostChatWithGroupExternalID(string game_object_name, string callback_method_name, string id, string group_external_id, string message, string file_path) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // The Java method name starts with a lowercase "post" and ends in "Id", unlike the C#
        // name. The Java side must keep exactly this spelling.
        nakaBridge.CallStatic("postChatWithGroupExternalId", game_object_name, callback_method_name, id, group_external_id, message, file_path);
    }

    public static void NakamapCreateGroupWithExternalId(string game_object_name, string callback_method_name, string id, string group_external_id, string group_name) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Passes the group external id and then the group name, after the callback pair and id.
        nakaBridge.CallStatic("NakamapCreateGroupWithExternalId", game_object_name, callback_method_name, id, group_external_id, group_name);
    }

    public static void NakamapUpdateGroupWithExternalId(string game_object_name, string callback_method_name, string id, string group_external_id, string group_name, string description) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // The description follows the group name as the last argument.
        nakaBridge.CallStatic("NakamapUpdateGroupWithExternalId", game_object_name, callback_method_name, id, group_external_id, group_name, description);
    }

    public static void NakamapDeleteGroupWithExternalId(string game_object_name, string callback_method_name, string id, string group_external_id) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Only the group external id identifies the group to delete.
        nakaBridge.CallStatic("NakamapDeleteGroupWithExternalId", game_object_name, callback_method_name, id, group_external_id);
    }

    public static void NakamapMakeGroupWithName(string game_object_name, string callback_method_name, string id, string group_name, List<string> user_external_ids) {
        // The list is flattened into one comma-separated string, so the Java side receives a
        // single string argument. For example, ["a","b","c"] becomes "a,b,c" and an empty list
        // becomes "". A null list throws before any Java call is made.
        string members = string.Join(",", user_external_ids.ToArray());
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // members comes last, after the group name. In NakamapAddGroupMembersWithExternalIds it
        // comes before the group id, so the two orders must not be confused.
        nakaBridge.CallStatic("NakamapMakeGroupWithName", game_object_name, callback_method_name, id, group_name, members);
    }

    public static void NakamapJoinGroupWithExternalId(string game_object_name, string callback_method_name, string id, string group_external_id, string group_name) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // The group name is sent alongside the external id when joining.
        nakaBridge.CallStatic("NakamapJoinGroupWithExternalId", game_object_name, callback_method_name, id, group_external_id, group_name);
    }

    public static void NakamapPartGroupWithExternalId(string game_object_name, string callback_method_name, string id, string group_external_id) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Leaves the group identified by group_external_id.
        nakaBridge.CallStatic("NakamapPartGroupWithExternalId", game_object_name, callback_method_name, id, group_external_id);
    }

    public static void NakamapAddGroupMembersWithExternalIds(string game_object_name, string callback_method_name, string id, List<string> user_external_ids, string group_external_id) {
        // Joins the ids with commas in the same way as NakamapMakeGroupWithName. For example,
        // ["u1","u2"] becomes "u1,u2".
        string members = string.Join(",", user_external_ids.ToArray());
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Here the joined members string comes before group_external_id, the reverse of the order
        // in NakamapMakeGroupWithName.
        nakaBridge.CallStatic("NakamapAddGroupMembersWithExternalIds", game_object_name, callback_method_name, id, members, group_external_id);
    }

    public static void NakamapKickUserWithExternalId(string game_object_name, string callback_method_name, string id, string user_external_id, string group_external_id) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // The user id precedes the group id, in the same order as
        // NakamapChangeLeaderWithExternalId.
        nakaBridge.CallStatic("NakamapKickUserWithExternalId", game_object_name, callback_method_name, id, user_external_id, group_external_id);
    }

    public static void NakamapChangeLeaderWithExternalId(string game_object_name, string callback_method_name, string id, string user_external_id, string group_external_id) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // The arguments follow the kick call's order: user external id first, then group external
        // id.
        nakaBridge.CallStatic("NakamapChangeLeaderWithExternalId", game_object_name, callback_method_name, id, user_external_id, group_external_id);
    }

    public static void NakamapAddFriendsWithExternalIds(string game_object_name, string callback_method_name, string id, List<string> user_external_ids) {
        // Friend ids are joined with commas into one string, as for the group member lists.
        string members = string.Join(",", user_external_ids.ToArray());
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        nakaBridge.CallStatic("NakamapAddFriendsWithExternalIds", game_object_name, callback_method_name, id, members);
    }

    public static void NakamapRemoveFriendWithExternalId(string game_object_name, string callback_method_name, string id, string user_external_id) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // A single user external id is sent as is, with no joining.
        nakaBridge.CallStatic("NakamapRemoveFriendWithExternalId", game_object_name, callback_method_name, id, user_external_id);
    }

    public static void NakamapUnlockStamp(string game_object_name, string callback_method_name, string id, string stamp_uid) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // stamp_uid is the last argument, after the callback pair and id.
        nakaBridge.CallStatic("NakamapUnlockStamp", game_object_name, callback_method_name, id, stamp_uid);
    }

    public static void NakamapAskUnlockStamp(string game_object_name, string callback_method_name, string id, string stamp_uid) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Takes the same argument shape as NakamapUnlockStamp but calls a different Java method.
        nakaBridge.CallStatic("NakamapAskUnlockStamp", game_object_name, callback_method_name, id, stamp_uid);
    }

    /**
     * GAME INTERFACE / RANKING
     */
    public static void NakamapSendRanking(string game_object_name, string callback_method_name, string id, string ranking_id, long score, bool save) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // score goes through as a long and save as a bool, without conversion. This differs from
        // NakamapRegisterUnreadObserver, which sends its bool as an int.
        nakaBridge.CallStatic("NakamapSendRanking", game_object_name, callback_method_name, id, ranking_id, score, save);
    }

    /// <summary>
    /// The values are Today = 0, Week = 1, All = 2 and LastWeek = 3, and they are sent as these
    /// ints. Reordering or inserting members changes what the Java side receives.
    /// </summary>
    public enum RankingRange {
        Today = 0,
        Week,
        All,
        LastWeek,
    }
    /// <summary>
    /// Top = 0 and Self = 1 are sent as ints in NakamapGetRanking.
    /// </summary>
    public enum RankingCursorOrigin {
        Top = 0,
        Self,
    }
    public static void NakamapGetRanking(string game_object_name, string callback_method_name, string id, string ranking_id, RankingRange type, RankingCursorOrigin origin, int cursor, int limit) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Both enums are cast to int before the call. For example, RankingRange.LastWeek with
        // RankingCursorOrigin.Self sends 3 and 1, followed by cursor and limit unchanged.
        nakaBridge.CallStatic("NakamapGetRanking", game_object_name, callback_method_name, id, ranking_id, (int)type, (int)origin, cursor, limit);
    }

    public static void NakamapGetRankingList(string game_object_name, string callback_method_name, string id, RankingRange type) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // type is cast to int. For example, RankingRange.Week sends 1.
        nakaBridge.CallStatic("NakamapGetRankingList", game_object_name, callback_method_name, id, (int)type);
    }

    /**
     * RANKING/USER
     */
    public static void NakamapGetUserRankingList(string game_object_name, string callback_method_name, string id, RankingRange type, string user_uid) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // The range is sent as an int ahead of user_uid.
        nakaBridge.CallStatic("NakamapGetUserRankingList", game_object_name, callback_method_name, id, (int)type, user_uid);
    }

    /**
     * GAME INTERFACE / APP-DATA
     */
    public static void NakamapSendAppData(string game_object_name, string callback_method_name, string id, string data){
        // Logs only. data is not sent, and the callback is not reached from here.
        Debug.Log("Not supported yet");
    }

    /**
     * GAME INTERFACE / APP-DATA
     */
    public static void NakamapGetAppData(string game_object_name, string callback_method_name, string id, List<string> fields){
        // Logs only. The fields list is not read.
        Debug.Log("Not supported yet");
    }

    /**
     * GAME INTERFACE / APP-DATA
     */
    public static void NakamapRemoveAppData(string game_object_name, string callback_method_name, string id, List<string> fields){
        // Logs only, like the other app-data stubs.
        Debug.Log("Not supported yet");
    }

    /**
     * Unread Observer Related
     */
    public static void NakamapRegisterUnreadObserver(string game_object_name, string callback_method_name, bool ignore_official_groups) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // The bool becomes 1 for true and 0 for false, so the Java method receives an int here,
        // not a boolean.
        nakaBridge.CallStatic("NakamapRegisterUnreadObserver", game_object_name, callback_method_name, ignore_official_groups? 1 : 0);
    }

    public static void NakamapUnregisterUnreadObserver() {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Takes no arguments and does not name the game object or callback that were registered.
        nakaBridge.CallStatic("NakamapUnregisterUnreadObserver");
    }

    /**
     * Chat View Close Observer Related
     */
    public static void NakamapRegisterChatViewCloseObserver(string game_object_name, string callback_method_name) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Registers the object name and method name pair. Unregistering later takes no arguments.
        nakaBridge.CallStatic("NakamapRegisterChatViewCloseObserver", game_object_name, callback_method_name);
    }

    public static void NakamapUnregisterChatViewCloseObserver() {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Calls the Java side with no arguments.
        nakaBridge.CallStatic("NakamapUnregisterChatViewCloseObserver");
    }

    /**
     * Jump Observer Related
     */
    public static void NakamapRegisterJumpObserver(string game_object_name, string callback_method_name) {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Passes the game object and method names. The doc comment on
        // NakamapGetJumpObserverMessage describes this registration as the normal route for jump
        // messages.
        nakaBridge.CallStatic("NakamapRegisterJumpObserver", game_object_name, callback_method_name);
    }

    public static void NakamapUnregisterJumpObserver() {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Takes no arguments, like the other unregister methods.
        nakaBridge.CallStatic("NakamapUnregisterJumpObserver");
    }

    /**
     * Not usually needed; register observer action will be invoked automatically if there is any jump observer message in queue
     */
    public static void NakamapGetJumpObserverMessage() {
        AndroidJavaClass nakaBridge = new AndroidJavaClass("com.beltelio.nakamap.sdk.unity.NakamapBridge");
        // Calls the Java method with no arguments and returns nothing to C#.
        nakaBridge.CallStatic("NakamapGetJumpObserverMessage");
    }
}
