/*
 * Sends an account-activation request for the current member and tells the user the outcome
 * through alerts run via CatSystem.DoUi. ActivateAccount builds the request with a fresh request
 * id and passes it to MemberCatProfitManager.CurrentManager, together with a result callback and a
 * timeout handler. OnActivateAccountResult holds the same result handling as a named method. On
 * success the page's OnAppearing is run again, so whatever the page loads when it appears is
 * loaded again after activation.
 */
using Cat.Lib;
using Cat.UI.models;
using Cat.UI.models.manager;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Cat.UI.Pages.me
{
    public partial class CatNestPage : ContentPage
    {
        private void ActivateAccount()
        {
            _protocol.app.member.ActivateAccount activateAccount = new _protocol.app.member.ActivateAccount();
            activateAccount.requestId = CatNet.NewNextRequestId;
            // The callback checks an exception before it reads the result, so the success flag is
            // read only when no exception was passed. A result that is not successful falls
            // through to the final alert.
            MemberCatProfitManager.CurrentManager.ActivateAccount(activateAccount, delegate (_protocol.app.member.ActivateAccountResult activateAccountResult, Exception exception)
            {
                if (activateAccountResult != null) Debug.Log(activateAccountResult.ToString());
                if (exception != null)
                {
                    CatSystem.DoUi(delegate

                    {
                        CatSystem.Alert("系统异常");
                    });
                    return;
                }
                if (activateAccountResult.successful)
                {
                    CatSystem.DoUi(delegate
                    {
                        CatSystem.Alert("激活成功");
                    });
                    // This reruns the page's appearing logic so that what it shows reflects the
                    // activated account. Unlike the alerts, it is called directly and not through
                    // DoUi.
                    OnAppearing();
                    return;
                }
                CatSystem.DoUi(delegate
                {
                    CatSystem.Alert("微分不足，请充值");
                });

            }, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                // This runs when no reply arrives within CatNet.DefaultTimeOut. It shows its own
                // alert and does not go through the result callback.
                CatSystem.DoUi(delegate
                {
                    CatSystem.Alert("激活账户超时，网络异常");
                });
            }));
        }
        /// <summary>
        /// This has the same branches as the callback in ActivateAccount: an exception comes first,
        /// then success (an alert and a reload through OnAppearing), and otherwise the closing
        /// alert.
        /// </summary>
        private void OnActivateAccountResult(_protocol.app.member.ActivateAccountResult activateAccountResult, Exception exception)
        {
            if (activateAccountResult != null) Debug.Log(activateAccountResult.ToString());
            if (exception != null)
            {
                CatSystem.DoUi(delegate

                {
                    CatSystem.Alert("系统异常");
                });
                return;
            }
            if (activateAccountResult.successful)
            {
                CatSystem.DoUi(delegate
                {
                    CatSystem.Alert("激活成功");
                });
                OnAppearing();
                return;
            }
            CatSystem.DoUi(delegate
            {
                CatSystem.Alert("微分不足，请充值");
            });

        }
    }
}
