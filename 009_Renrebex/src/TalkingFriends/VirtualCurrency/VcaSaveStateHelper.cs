/*
 * Stores the virtual-currency account and add-on stock in a shared database state table, and sends
 * that state to a backend in a signed REST POST. SaveState and both SaveStateChange overloads lead
 * to SaveStateChangeToStorage, which writes Account and Stock on the state table.
 * PostSendUpdateState and PostSendAdjustedState run SendState on a thread-pool task. SendState
 * reads the stored account and stock back and passes them to SendToGae, which serializes a JSON
 * body, signs it with SHA-1 and posts it with the account fields as query parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Newtonsoft.Json;

using Renrebex.TalkingFriends.Billing;
using Renrebex.TalkingFriends.Tasks;
using Renrebex.TalkingFriends.VirtualCurrency.Database;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Utils;
using Renrebex.WinUtils.Web;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
    public class VcaSaveStateHelper
    {
        private static readonly long DATABASE_CLOSE_AFTER_MS = 60000;
        private static readonly string HANDLER_NAME = "VcaSaveStateHelper";
        private static readonly int SEND_TIMEOUT_MS = 30000;

        /// <summary>
        /// SendToGae appends the platform and application id as two more path segments, giving
        /// ".../save-state-v2/{platform}/{applicationId}/".
        /// </summary>
        private static readonly string VCA_STATE_URL = "http://apps.example/rest/talkingFriends/v1/vca/save-state-v2/";
        /// <summary>
        /// Appended last to the signed string; it goes into the sig hash but never into the URL or
        /// the body.
        /// </summary>
        private static readonly string SIGNATURE_MAGIC = "SIGNATURE_SECRET_PLACEHOLDER";

        /// <summary>
        /// Static, so every helper instance, including GoldCoinsSaveStateHelper, reads and writes
        /// the same database object.
        /// </summary>
        private static VcaDatabase Database = VcaDatabase.Instance;

        public VcaSaveStateHelper()
        {
        }

        /// <summary>
        /// The cast selects the list overload, because a bare null would be ambiguous between the
        /// single-transaction and list overloads.
        /// </summary>
        public void SaveState(VcaAccount account, AddOnStock stock)
        {
            SaveStateChange(account, stock, (IEnumerable<VcaTransaction>)null, null, null);
        }

        public void SaveStateChange(VcaAccount account, AddOnStock stock, VcaTransaction newTransaction, VcaReceipt newReceipt = null, PurchaseStateChangeData purchaseData = null)
        {
            // Checked before wrapping, so a null never becomes a one-element list holding null.
            WinUtils.Utils.Assert.NotNull(newTransaction, "newTransaction must not be null");
            SaveStateChange(account, stock, new List<VcaTransaction>() { newTransaction }, newReceipt, purchaseData);
        }

        /// <summary>
        /// newTransactions may be null; the storage step guards against it.
        /// </summary>
        public void SaveStateChange(VcaAccount account, AddOnStock stock, IEnumerable<VcaTransaction> newTransactions, VcaReceipt newReceipt, PurchaseStateChangeData purchaseData)
        {
            SaveStateChangeToStorage(account, stock, newTransactions, newReceipt, purchaseData);
        }

        private void SaveStateChangeToStorage(VcaAccount account, AddOnStock stock, IEnumerable<VcaTransaction> newTransactions, VcaReceipt newReceipt, PurchaseStateChangeData purchaseData)
        {
            // Overwrites the shared state table, so the last caller's account and stock replace
            // any earlier ones.
            Database.StateTable.Account = account;
            Database.StateTable.Stock = stock;
            if (newTransactions != null)
            {
                foreach (VcaTransaction newTransaction in newTransactions)
                {
                }
            }            
        }

        private void SaveStateChangeToDB(VcaAccount accountCopy, AddOnStock stock, IEnumerable<VcaTransaction> newTransactions, VcaReceipt newReceipt, PurchaseStateChangeData purchaseData)
        {
        }

        /// <summary>
        /// The receipt write sits between PreventClose and CloseWithDelay; any new database work
        /// here belongs between those two calls.
        /// </summary>
        public void PostSaveReceipt(VcaReceipt newReceipt)
        {
            Database.PreventClose();
            SaveReceipt(newReceipt);
            Database.CloseWithDelay();
        }

        private void SaveReceipt(VcaReceipt newReceipt)
        {
        }

        public IReadOnlyDictionary<String, PurchaseState> LoadAllProcessedPurchases()
        {
            return Database.ProcessedPurchaseTable.LoadAll();
        }

        /// <summary>
        /// Reads the same StateTable.Account that SaveStateChangeToStorage assigns.
        /// </summary>
        public VcaAccount LoadAccount()
        {
            return Database.StateTable.Account;
        }

        /// <summary>
        /// Returns at once without awaiting the task; exceptions from SendState are caught and only
        /// logged.
        /// </summary>
        public void PostSendUpdateState(ITaskFeedback<bool> feedback)
        {
            Task.Run(async () =>
            {
                try
                {
                    await SendState(false, SaveMode.Update);
                }
                catch (Exception ex)
                {
                    Logger.Debug("Error saving update state:" + ex);
                }
            });
        }

        /// <summary>
        /// Every callback is null-checked and runs on a thread-pool thread. OnStart comes first,
        /// then one of OnFinish(true) when SendState returns true, OnCancel when it returns false,
        /// or OnError when it throws.
        /// </summary>
        public void PostSendAdjustedState(ITaskFeedback<bool> feedback)
        {
            Task.Run(async () =>
            {
                if (feedback != null)
                {
                    feedback.OnStart();
                }
                try
                {
                    if (await SendState(false, SaveMode.Adjusted))
                    {
                        if (feedback != null)
                        {
                            feedback.OnFinish(true);
                        }
                    }
                    else
                    {
                        if (feedback != null)
                        {
                            feedback.OnCancel();
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (feedback != null)
                    {
                        feedback.OnError(ex);
                    }
                }
            });
        }

        /// <summary>
        /// With onlyIfChanged true it returns false and makes no network call; both callers pass
        /// false. Because exceptions from SendToGae are caught inside, a throw from this method
        /// comes only from the reads before the try, such as a null account.
        /// </summary>
        private async Task<bool> SendState(bool onlyIfChanged, SaveMode saveMode)
        {
            VcaAccount account = Database.StateTable.Account;
            AddOnStock stock = Database.StateTable.Stock;
            int balance = account.Balance;
            int totalPurchased = account.TotalPurchased;
            bool fbLikeRewarded = account.FacebookLikeRewarded;
            bool newsletterRewarded = account.NewsletterRewarded;
            bool pushRewarded = account.PushRewarded;
            bool twitterFollowRewarded = account.TwitterFollowRewarded;
            bool youtubeSubscribeRewarded = account.YoutubeSubscribeRewarded;
            Logger.Debug("Sending VCA state to backend...");

            if (onlyIfChanged)
            {
                Logger.Debug("Not sending VCA state; no new transactions or receipts");
                return false;
            }
            try
            {
                // A null stock is sent as an empty add-on list; the transaction and receipt lists
                // are always empty here.
                List<String> addOns = (stock != null) ? stock.ToList() : new List<String>();
                await SendToGae(account, new List<VcaTransaction>(), addOns, new List<String>(), saveMode);
            }
            catch (Exception ex)
            {
                Logger.Debug("Cannot send VCA state to backend", ex);
            }
            Logger.Debug("VCA state sent successfully");
            return true;
        }

        private Task SendToGae(VcaAccount account, List<VcaTransaction> transactions, List<String> boughtAddOnIds, List<String> receipts, SaveMode saveMode)
        {
            // The same JSON string is hashed and posted, so changing it after signing would make
            // sig disagree with the body.
            VcaSaveStateData dataObj = new VcaSaveStateData(boughtAddOnIds, receipts, transactions);
            String json = JsonConvert.SerializeObject(dataObj);
            // The booleans are positional and must follow the callee's order: push, newsletter,
            // facebook like, twitter, youtube.
            return SendToGae(account.Balance, account.TotalPurchased, account.PushRewarded, account.NewsletterRewarded, account.FacebookLikeRewarded, account.TwitterFollowRewarded, account.YoutubeSubscribeRewarded, json, SaveModeToString(saveMode));
        }

        private async Task SendToGae(int vcaBalance, int vcaTotalPurchased, bool pushRewarded, bool newsletterRewarded, bool fbLikeRewarded, bool twitterFollowRewarded, bool youtubeSubscribeRewarded, String jsonBody, String saveMode)
        {
            var appData = Renrebex.Core.AppContext.Instance.AppData;
            var platform = appData.Platform;
            var applicationId = appData.ApplicationId;
            String uidCr = DeviceManager.Current.UID;
            long timestampCr = TimeUtils.CurrentTimeMillis;
            // No separator is placed between fields. Booleans are lowercased because bool.ToString
            // yields "True". For example, balance 120, total 50 and push true give
            // "...12050true...". The order is platform, application id, uid, timestamp, balance,
            // total, push, newsletter, twitter, youtube, save mode, JSON body, then the secret.
            String combined = platform + "" + applicationId + "" + uidCr + "" + timestampCr +
                    "" + vcaBalance + "" + vcaTotalPurchased + ""
                    + pushRewarded.ToString().ToLower() + ""
                    + newsletterRewarded.ToString().ToLower() + ""
                    + twitterFollowRewarded.ToString().ToLower() + ""
                    + youtubeSubscribeRewarded.ToString().ToLower() + ""
                    + saveMode + ""
                    + jsonBody + ""
                    + SIGNATURE_MAGIC;
            String sig = CryptoUtils.Sha1(combined);

            // ReplaceApps2Maybe is called with false here, so the base URL is used unchanged.
            Url url = new Url(ReplaceApps2Maybe(VCA_STATE_URL, false) + platform + "/" + applicationId + "/");
            url.SetParameter("uid", uidCr);
            // This must be the same timestamp that went into combined; generate both from a single
            // reading.
            url.SetParameter("timestamp", timestampCr);
            url.SetParameter("gcBalance", (long)vcaBalance);
            url.SetParameter("gcTotalPurchased", (long)vcaTotalPurchased);
            url.SetParameter("pushRewarded", pushRewarded);
            url.SetParameter("newsletterRewarded", newsletterRewarded);
            url.SetParameter("fbLikeRewarded", fbLikeRewarded);
            url.SetParameter("twitterFollowRewarded", twitterFollowRewarded);
            url.SetParameter("youtubeSubscribeRewarded", youtubeSubscribeRewarded);
            url.SetParameter("saveMode", saveMode);
            url.SetParameter("sig", sig);

            // The URL, which includes the signature and uid, is logged together with the body only
            // when IsDevel is set.
            if (TalkingFriendsSettings.IsDevel) Logger.Debug("REST post " + url + " with body " + jsonBody);
            var restResponse = await RestCall.PostAsync(url, appData.UserAgent, jsonBody);
            if (TalkingFriendsSettings.IsDevel) Logger.Debug("REST response code " + restResponse.StatusCode + " data" + restResponse.ResponseData);
            // A non-OK status is only logged and not thrown, so SendState still reports success.
            if (restResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                Logger.Debug("Error in response: code=" + restResponse.StatusCode + ", msg=" + restResponse.Exception);
            }
        }

        /// <summary>
        /// This string is both hashed into sig and sent as the saveMode parameter; any unlisted
        /// enum value becomes "NONE".
        /// </summary>
        private static String SaveModeToString(SaveMode mode)
        {
            switch (mode)
            {
                case SaveMode.Update:
                    return "UPDATE";
                case SaveMode.Adjusted:
                    return "ADJUSTED";
                default:
                    return "NONE";
            }
        }

        /// <summary>
        /// When apps2 is true, it replaces every occurrence of ServerUrl with ServerFallbackUrl;
        /// the only caller passes false.
        /// </summary>
        private static string ReplaceApps2Maybe(String url, bool apps2)
        {
            var appData = Renrebex.Core.AppContext.Instance.AppData;
            if (apps2)
            {
                return url.Replace(appData.ServerUrl, appData.ServerFallbackUrl);
            }
            return url;
        }
    }
}
