using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Cat.Droid.Native;
using Cat.Native;
using Xamarin.Forms;

namespace Cat.Droid
{
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        /// <summary>
        /// The running activity, set in OnCreate. PhotoPicker and UiInvoker go through it.
        /// </summary>
        public static MainActivity Instance { get; private set; }

        /// <summary>
        /// Request code of the photo picker; OnActivityResult answers only this one.
        /// </summary>
        public const int PickImageId = 1000;

        /// <summary>
        /// Set by PhotoPicker for each pick; completed with the picked file's stream, or null.
        /// </summary>
        public TaskCompletionSource<Stream> PickImageTaskCompletionSource { set; get; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Instance = this;

            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);

            // Registered before App is built, because pages log and alert while they are built.
            DependencyService.Register<IAlert, UiTool>();
            DependencyService.Register<IConfirm, UiTool>();
            DependencyService.Register<IPhotoPicker, PhotoPicker>();
            DependencyService.Register<ILog, Log>();
            DependencyService.Register<IUiInvoker, UiInvoker>();

            LoadApplication(new App());
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent intent)
        {
            base.OnActivityResult(requestCode, resultCode, intent);

            if (requestCode == PickImageId)
            {
                // Cancelled or empty picks complete with null, so the picker's callback gets null.
                if ((resultCode == Result.Ok) && (intent != null))
                {
                    Stream stream = ContentResolver.OpenInputStream(intent.Data);
                    PickImageTaskCompletionSource.SetResult(stream);
                }
                else
                {
                    PickImageTaskCompletionSource.SetResult(null);
                }
            }
        }
    }
}
