// Stand-in for Android.Views.Window (Mono.Android): SetContentView inflates the app's layout file
// (Resources/layout/NAME.axml, embedded in the app's assembly, NAME from its Resource.Layout) into
// plain views, with ids from its Resource.Id.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Widget;

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private readonly Assembly _app;

        internal Window(Context context)
        {
            _app = context.GetType().Assembly;
        }

        internal List<View> Views { get; } = new List<View>();

        public void SetBackgroundDrawableResource(int resId)
        {
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T) Views.FirstOrDefault(v => v.Id == id);
        }

        internal void SetContentView(int layoutResID)
        {
            string name = ResourceName("Layout", layoutResID);
            XDocument layout;
            using (Stream stream = _app.GetManifestResourceStream("Resources/layout/" + name + ".axml"))
            {
                layout = XDocument.Load(stream ?? throw new FileNotFoundException("layout " + name));
            }

            Views.Clear();
            foreach (XElement element in layout.Descendants())
            {
                View view;
                // Other element names, layouts included, become a plain View, and the whole tree
                // is flattened in document order; Android builds the real widget types inside
                // their parents.
                switch (element.Name.LocalName)
                {
                    case "Button": view = new Button(); break;
                    case "EditText": view = new EditText(); break;
                    case "TextView": view = new TextView(); break;
                    default: view = new View(); break;
                }

                string id = (string) element.Attribute(AndroidNs + "id");
                if (id != null) view.Id = ResourceId("Id", id.Substring(id.IndexOf('/') + 1));
                // Takes the attribute as written, so a @string reference stays unresolved, unlike
                // Android.
                if (view is TextView text) text.Text = (string) element.Attribute(AndroidNs + "text");
                Views.Add(view);
            }
        }

        private FieldInfo[] ResourceFields(string kind)
        {
            System.Type type = _app.GetTypes().First(t => t.Name == kind && t.DeclaringType?.Name == "Resource");
            return type.GetFields(BindingFlags.Public | BindingFlags.Static);
        }

        private string ResourceName(string kind, int id) =>
            ResourceFields(kind).First(f => (int) f.GetValue(null) == id).Name;

        private int ResourceId(string kind, string name) =>
            (int) ResourceFields(kind).First(f => f.Name == name).GetValue(null);
    }
}
