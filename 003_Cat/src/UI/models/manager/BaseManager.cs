/*
 * Empty base class for the manager singletons. It derives from BaseModel and adds nothing, so
 * managers reach SetProperty and the other BaseModel members through it.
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
using _protocol.app.order.subscribeOrder;
using _protocol.liveChat;
using Cat.UI.Pages.service;
using Assets.DorvaLia.json;
using _protocol.app.systemNotice;

namespace Cat.UI.models.manager
{
    /// <summary>
    /// manager管理者基类
    /// </summary>
    class BaseManager : BaseModel
    {
        public BaseManager() : base() { }
    }
    
}
