// Stand-in for Android.Content.Intent (Mono.Android): what PhotoPicker and MainActivity use.
namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";

        public string Action { get; private set; }

        public string Type { get; private set; }

        public Android.Net.Uri Data { get; private set; }

        /// <summary>The chooser's title (an extra of the chooser intent on Android).</summary>
        internal string Title { get; private set; }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        /// <summary>
        /// Copies the target's action and type; Android instead gives ACTION_CHOOSER with the
        /// target as an extra.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title)
        {
            return new Intent {Action = target.Action, Type = target.Type, Title = title};
        }
    }
}
