/*
 * Fills the AllPages list with one entry per Page type in the running assembly whose namespace
 * starts with Cat.UI.Pages, and pushes the chosen entry's page onto App.CurrentApp.NavPage. Each
 * PageItem holds a factory that either reads the type's static CurrentPage or calls its public
 * parameterless constructor. The page is created on first use and then reused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Xamarin.Forms;

namespace Cat
{
    [DesignTimeVisible(false)]
    public partial class MainPage : Xamarin.Forms.ContentPage
    {
        private static MainPage _staticCurrent;
        public static MainPage CurrentPage
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new MainPage());
            }
        }

        public MainPage()
        {
            InitializeComponent();
            AllPages.ItemsSource = GetPageItems();

            AllPages.ItemSelected += async (sender, e) =>
              {
                  // Clearing SelectedItem after the push raises ItemSelected again with null,
                  // which this check ignores.
                  if (e.SelectedItem == null)
                  {
                      return;
                  }
                  
                  var pageItem = (PageItem)e.SelectedItem;
                  await App.CurrentApp.NavPage.PushAsync(pageItem.GetContentPage);
                  AllPages.SelectedItem = null;
              };
        }

        public delegate Page CreatPage();
        

        /// <summary>
        /// Types that offer neither a static CurrentPage of their own type nor a public
        /// parameterless constructor are left out of the list.
        /// </summary>
        private List<PageItem> GetPageItems()
        {
            List<PageItem> pageItems = new List<PageItem>();

            foreach (var type in Assembly.GetExecutingAssembly().GetTypes())
            {
                if (typeof(Page).IsAssignableFrom(type))
                {
                    if (type.Namespace != null && type.Namespace.StartsWith("Cat.UI.Pages"))
                    {
                        PageItem pageItem = null;
                        // GetMethod with only a name finds public members, so a non-public
                        // CurrentPage getter falls through to the constructor path. The static and
                        // return-type checks exclude instance properties and getters typed as a
                        // base class.
                        var getCurrentPage = type.GetMethod("get_CurrentPage");
                        
                        if (getCurrentPage != null && getCurrentPage.IsStatic && type == getCurrentPage.ReturnType)
                        {
                            pageItem = new PageItem
                            {
                                PageCreater = () =>
                                {
                                    return (Page) type.InvokeMember("get_CurrentPage", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, new object[0]);
                                },
                                ContentPageType = type
                            };
                        }

                        if (pageItem == null)
                        {
                            var constructorInfos = type.GetConstructors();

                            foreach (var constructorInfo in constructorInfos)
                            {
                                // Only a public constructor with no parameters qualifies, so the
                                // factory can invoke it with an empty argument array.
                                if (constructorInfo.IsPublic && constructorInfo.GetParameters().Length == 0)
                                {
                                    pageItem = new PageItem
                                    {
                                        PageCreater = () =>
                                        {
                                            return (Page)constructorInfo.Invoke(new object[0]);
                                        },
                                        ContentPageType = type
                                    };
                                }
                            }
                        }

                        if(pageItem != null)
                        {
                            pageItems.Add(pageItem);
                        }
                    }
                }
            }
            


            return pageItems;
        }
    }

    class PageItem
    {
        public Type ContentPageType { get; set; }

        string _title;
        /// <summary>
        /// Reading the title creates the page through GetContentPage if needed. The page's Title
        /// wins and the type's full name is the fallback; a null result is retried on the next
        /// read.
        /// </summary>
        public string Title
        {
            get
            {
                if (_title == null)
                {
                    _title = GetContentPage?.Title;
                    if (_title == null)
                    {
                        _title = ContentPageType?.FullName;
                    }
                }
                return _title;
            }
        }

        private Page _getContentPage;
        /// <summary>
        /// Once the factory has returned a page it is not called again, so repeated selections push
        /// the same page instance.
        /// </summary>
        public Page GetContentPage
        {
            get
            {
                if(_getContentPage == null && PageCreater != null)
                {
                    _getContentPage = PageCreater();
                }
                return _getContentPage;
            }
        }
        
        public MainPage.CreatPage PageCreater { get; set; }
    }
}
