/*
 * A lazily created singleton manager that inherits BaseManager and, so far, holds no data and
 * registers no listeners.
 */
using _protocol.app;
using _protocol.pojo;
using Cat.Lib;
using Cat.Lib.socket;
using Newtonsoft.Json;
using Xamarin.Forms;
using Cat.UI.Pages.market;
using _protocol.app.order.adopOrder;
using Cat.UI.Pages.main;
using _protocol.liveChat;
using Cat.UI.Pages.service;
using Assets.DorvaLia.json;
using _protocol.app.systemNotice;

namespace Cat.UI.models.manager
{
    class CatNestManager : BaseManager
    {
        /// <summary>
        /// Holds the single instance. The constructor is private, so CurrentManager is the only way
        /// to get one, and the first read creates it.
        /// </summary>
        static CatNestManager                     _staticCurrent               = null;
        public static CatNestManager              CurrentManager
        {
            get
            {
                if (_staticCurrent == null)
                {
                    _staticCurrent = new CatNestManager();
                }
                return _staticCurrent;
            }
        }

        #region data
        #endregion

        CatNestManager() : base()
        {
            
        }
        
        
    }
    
}
