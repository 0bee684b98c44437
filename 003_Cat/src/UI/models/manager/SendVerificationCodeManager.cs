/*
 * Sends a phone verification-code request through CatNet from a single lazily created instance; no
 * request id is assigned, no reply listener is registered and no timer is started.
 */
using Cat.Lib;

namespace Cat.UI.models.manager
{
	internal class SendVerificationCodeManager : BaseManager
	{
		private static SendVerificationCodeManager _staticCurrent;

		/// <summary>
		/// Shared instance.
		/// </summary>

		public static SendVerificationCodeManager CurrentManager
		{
			get { return _staticCurrent ?? (_staticCurrent = new SendVerificationCodeManager()); }
		}

		private SendVerificationCodeManager()
		{
		}

		public void SendPhoneVerifyNum(_protocol.app.verify.SendPhoneVerifyNum sendPhoneVerifyNum)
		{
			CatNet.Current.Send(sendPhoneVerifyNum);
		}
	}
}
