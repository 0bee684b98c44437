/*
 * Gathers the app's shared static helpers: platform dialogs and a photo picker found through
 * Xamarin.Forms DependencyService, with main-page fallbacks; photo encryption and decryption built
 * on PasswordDevice; countdowns and delays written as enumerators handed to Association;
 * reflection-based property binding; lazily created task queues; file and directory utilities; an
 * RSA key pair loaded from an encrypted file; byte-order conversion; and size formatting. Platform
 * services are looked up on first use and cached in static fields only once found, so a missing
 * registration is looked up again on every call. Dialogs, the picker, photo encoding and decoding,
 * and timed waits report through callbacks instead of return values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Cat.Lib.rsa;
using Cat.Lib.task;
using Cat.Native;
using Org.BouncyCastle.Utilities.IO;
using Xamarin.Essentials;
using Xamarin.Forms;
using INotifyPropertyChanged = System.ComponentModel.INotifyPropertyChanged;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

namespace Cat.Lib
{
    public class CatSystem
    {
        #region Alert

        public static void Alert(string msg)
        {
            Alert(DefaultAlertTitle, msg, DefaultCloseBtText, null);
        }

        private static readonly string DefaultAlertTitle = "注意";

        public static void Alert(string title, string msg)
        {
            Alert(title, msg, DefaultCloseBtText, null);
        }

        private static readonly string DefaultCloseBtText = "知道了";

        public static void Alert(string title, string msg, string closeBtText)
        {
            Alert(title, msg, closeBtText, null);
        }

        public static void Alert(string msg, System.Action closeCallBack)
        {
            Alert(DefaultAlertTitle, msg, DefaultCloseBtText, closeCallBack);
        }

        public static void Alert(string title, string msg, System.Action closeCallBack)
        {
            Alert(title, msg, DefaultCloseBtText, closeCallBack);
        }

        /// <summary>
        /// Cached platform alert service. It stays null while no IAlert implementation is
        /// registered, so the lookup runs again on the next call.
        /// </summary>
        private static IAlert _alert;

        /// <summary>
        /// Every Alert overload ends here, with DefaultAlertTitle and DefaultCloseBtText filling in
        /// an omitted title or button text. A registered IAlert takes priority. Otherwise the
        /// Xamarin.Forms main-page dialog is used, so App.CurrentApp.MainPage must already be set
        /// in that case.
        /// </summary>
        public static void Alert(string title, string msg, string closeBtText, System.Action closeCallBack)
        {
            if (_alert == null) _alert = DependencyService.Get<IAlert>();
            if (_alert != null)
            {
                _alert.Alert(title, msg, closeBtText, closeCallBack);
                return;
            }
            DefaultAlert(title, msg, closeBtText, closeCallBack);
        }

        /// <summary>
        /// Returns to the caller at the first await. closeCallBack runs only after the user
        /// dismisses the dialog and the DisplayAlert task completes.
        /// </summary>
        private static async void DefaultAlert(string title, string msg, string closeBtText, System.Action closeCallBack)
        {
            await App.CurrentApp.MainPage.DisplayAlert(title, msg, closeBtText);
            closeCallBack?.Invoke();
        }

        #endregion Alert

        #region Confirm

        public static void Confirm(string msg, System.Action<bool> callBack)
        {
            Confirm(DefaultConfirmTitle, msg, callBack);
        }

        private static readonly string DefaultConfirmTitle = "请选择";

        public static void Confirm(string title, string msg, System.Action<bool> callBack)
        {
            Confirm(title, msg, DefaultConfirmBtText, DefaultCancelBtText, callBack);
        }

        private static readonly string DefaultConfirmBtText = "确定";
        private static readonly string DefaultCancelBtText = "取消";

        /// <summary>
        /// Cached IConfirm service, handled like _alert: it is kept once found and queried again
        /// while it is null.
        /// </summary>
        private static IConfirm _confirm;

        public static void Confirm(string title, string msg, string confirmBtText, string cancelBtText, System.Action<bool> callBack)
        {
            if (_confirm == null) _confirm = DependencyService.Get<IConfirm>();
            if (_confirm != null)
            {
                _confirm.Confirm(title, msg, confirmBtText, cancelBtText, callBack);
                return;
            }
            DefaultConfirm(title, msg, confirmBtText, cancelBtText, callBack);
        }

        /// <summary>
        /// The two-button DisplayAlert resolves to true for the accept button (confirmBtText) and
        /// false for cancel. That bool is passed to callBack after the dialog closes.
        /// </summary>
        private static async void DefaultConfirm(string title, string msg, string confirmBtText, string cancelBtText, System.Action<bool> callBack)
        {
            var b = await App.CurrentApp.MainPage.DisplayAlert(title, msg, confirmBtText, cancelBtText);
            callBack?.Invoke(b);
        }

        #endregion Confirm

        #region Pick Photo

        /// <summary>
        /// Hands the callback straight to the platform IPhotoPicker. The picked image arrives later
        /// through pickedCallBack, not as a return value.
        /// </summary>
        public static void PickPhoto(System.Action<IImage> pickedCallBack)
        {
            IPhotoPicker @interface = DependencyService.Get<IPhotoPicker>();
            @interface.PickPhoto(pickedCallBack);
        }

        public static void PickPhoto(System.Action<Stream, string, string> pickedPhotoStream)
        {
            PickPhotoAsync(-1, -1, pickedPhotoStream);
        }

        public static void PickPhoto(int width, int size, System.Action<Stream, string, string> pickedPhotoStream)
        {
            PickPhotoAsync(width, size, pickedPhotoStream);
        }

        private static async void PickPhotoAsync(int width, int size, System.Action<Stream, string, string> pickedPhotoStream)
        {
            // key
            string key = null;
            // base64 data
            string data = null;
            Stream photoStreamTemp = null;
            if (photoStreamTemp != null && photoStreamTemp.CanRead)
            {
                key = CreatePhotoKey();
                List<byte> photoDataTemp = new List<byte>();
                byte[] buffer = new byte[20480];
                int readLength;
                while ((readLength = photoStreamTemp.Read(buffer, 0, buffer.Length)) > 0)
                    photoDataTemp.AddRange(new ArraySegment<byte>(buffer, 0, readLength));
                if (photoStreamTemp.CanSeek)
                {
                    photoStreamTemp.Position = 0;
                }
                else
                {
                    photoStreamTemp.Close();
                    photoStreamTemp = new MemoryStream(photoDataTemp.ToArray());
                }
                data = PasswordDevice.EncryptBytesToBase64Str(photoDataTemp.ToArray(), key); ;
            }
            pickedPhotoStream?.Invoke(photoStreamTemp, data, key);
        }

        /// <summary>
        /// Draws 16 bytes from the system random generator. BitConverter.ToString renders them as
        /// dash-separated uppercase hex pairs such as 0A-1B-..., and removing the dashes leaves a
        /// 32-character key that serves as the PasswordDevice password.
        /// </summary>
        private static string CreatePhotoKey()
        {
            var randomBytes = new byte[16];
            using (var generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(randomBytes);
            }
            return BitConverter.ToString(randomBytes).Replace("-", "");
        }

        /// <summary>
        /// 图片加密
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="callback"></param>
        public static void PhotoEncode(Stream stream, Action<string, string> callback)
        {
            // key
            string key = null;
            // base64 data
            string data = null;
            // A null or unreadable stream skips encryption, so callback receives null for both
            // data and key. Otherwise the whole stream is buffered in 20 KB reads before anything
            // is encrypted, so memory use grows with the photo size.
            if (stream != null && stream.CanRead)
            {
                key = CreatePhotoKey();
                List<byte> photoDataTemp = new List<byte>();
                byte[] buffer = new byte[20480];
                int readLength;
                while ((readLength = stream.Read(buffer, 0, buffer.Length)) > 0)
                    photoDataTemp.AddRange(new ArraySegment<byte>(buffer, 0, readLength));
                // Rewinds a seekable stream so the caller can read the same photo again after
                // encoding.
                if (stream.CanSeek)
                {
                    stream.Position = 0;
                }
                else
                {
                    stream.Close();
                    stream = new MemoryStream(photoDataTemp.ToArray());
                }
                // Each call gets a fresh random key. The base64 text encodes the data plus
                // PasswordDevice's 16 check bytes, so it runs to 4 * ceil((length + 16) / 3)
                // characters.
                data = PasswordDevice.EncryptBytesToBase64Str(photoDataTemp.ToArray(), key);
            }
            // The callback gets (base64 data, key). Passing both to PhotoDecode(string, string)
            // restores the original bytes, so the key must be stored alongside the data.
            callback?.Invoke(data, key);
        }

        public delegate void DelegateStringCallback(string value);

        /// <summary>
        /// 图片解密
        /// </summary>
        /// <param name="data"></param>
        /// <param name="password"></param>
        /// <param name="callback"></param>
        public static void PhotoDecode(string data, string password, Action<Stream> callback)
        {
            // Starting from Stream.Null means callback always receives a non-null stream. It is
            // empty when data or password is null or when decoding fails.
            Stream streamTemp = Stream.Null;
            if (data != null && password != null)
            {
                try
                {
                    // Invalid base64 (FormatException) and a wrong password (PasswordException
                    // from the check bytes) both land in the catch and are only logged.
                    streamTemp = new MemoryInputStream(PasswordDevice.DecryptBase64StrToBytes(data, password));
                }
                catch (Exception e)
                {
                    Debug.Log("解析图片失败：" + e.Message);
                }
            }
            callback?.Invoke(streamTemp);
        }

        public delegate void DelegateStreamCallBack(Stream stream);

        /// <summary>
        /// 图片解密
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="password"></param>
        /// <param name="callback"></param>
        public static void PhotoDecode(Stream stream, string password, Action<Stream> callback)
        {
            // Same contract as the string overload: an empty Stream.Null reaches the callback when
            // the input is null, unreadable or fails to decrypt.
            Stream streamTemp = Stream.Null;
            if (stream != null && stream.CanRead)
            {
                // Reads the input to its end in 20 KB chunks. The input is neither rewound nor
                // closed here, so it stays with the caller, positioned at its end.
                List<byte> photoDataTemp = new List<byte>();
                byte[] buffer = new byte[20480];
                int readLength;
                while ((readLength = stream.Read(buffer, 0, buffer.Length)) > 0)
                    photoDataTemp.AddRange(new ArraySegment<byte>(buffer, 0, readLength));
                try
                {
                    // Decrypts with the default key size. The stream must hold raw encrypted
                    // bytes, for example PhotoEncode's base64 output already decoded, not the
                    // base64 text itself.
                    streamTemp = new MemoryInputStream(PasswordDevice.DecryptBytesToBytes(photoDataTemp.ToArray(), password));
                }
                catch (Exception e)
                {
                    Debug.Log("解析图片失败：" + e.Message);
                }
            }
            callback?.Invoke(streamTemp);
        }

        #endregion Pick Photo

        #region count down second

        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="time"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        public static Action CountDownSecond(long time, Action<long> callBack)
        {
            // Creating the enumerator runs none of its body; Association.Start drives it. The
            // returned Action captures this same enumerator instance, and that instance is what
            // Association.Stop receives to cancel it.
            var countDownSecondIEnumerator = CountDownSecondIEnumerator(time, callBack);
            Association.Start(countDownSecondIEnumerator);
            Action stopCallBack = delegate { Association.Stop(countDownSecondIEnumerator); };
            return stopCallBack;
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="time"></param>
        /// <param name="callBack"></param>
        /// <returns></returns>
        private static IEnumerator CountDownSecondIEnumerator(long time, Action<long> callBack)
        {
            // Reports time immediately, then again each time the whole-second elapsed count
            // changes. With time = 3 the callback sees 3, 2, 1, 0, and the enumerator ends through
            // yield break at 0. Wall-clock seconds are compared, so the first tick can come in
            // under a second.
            var startTime = CurrentTimeSeconds();
            long passTime = 0;
            callBack?.Invoke(time);
            while (passTime < time)
            {
                var newPassTime = CurrentTimeSeconds() - startTime;
                if (passTime != newPassTime)
                {
                    passTime = newPassTime;
                    var leftTime = time - passTime;
                    callBack?.Invoke(leftTime);
                    if (leftTime == 0) yield break;
                }
                // The clock is polled once per step of the enumerator rather than waited on, so
                // callbacks happen only as often as Association advances it.
                yield return null;
            }
            // Reached when passTime jumped past time, for example after a clock change, which
            // leaves a negative value already reported, or when time <= 0 from the start. In the
            // latter case the callback sees time first and then 0.
            callBack?.Invoke(0);
        }

        #endregion count down second

        #region DoLater DoSecondLater

        /// <summary>
        /// Converts seconds to milliseconds and reuses the polling wait. action runs on the first
        /// enumerator step after the delay, not on a timer.
        /// </summary>
        public static void DoSecondsLater(long second, Action action)
        {
            Association.Start(WaitForMillisSecond(second * 1000, action));
        }

        public static void DoMillisSecondLater(long millisSecond, Action action)
        {
            Association.Start(WaitForMillisSecond(millisSecond, action));
        }

        public static IEnumerator WaitForMillisSecond(long millisSecond)
        {
            return WaitForMillisSecond(millisSecond, null);
        }

        /// <summary>
        /// Polls on each step until at least millisSecond ms have passed. With millisSecond &lt;= 0
        /// the loop is skipped and action runs on the first step. Time comes from DateTime.Now via
        /// UTC, so changing the device clock shortens or extends the wait.
        /// </summary>
        public static IEnumerator WaitForMillisSecond(long millisSecond, Action action)
        {
            var timeStart = CatSystem.CurrentTimeMillis();
            while (CatSystem.CurrentTimeMillis() - timeStart < millisSecond)
            {
                yield return null;
            }
            action?.Invoke();
        }

        #endregion DoLater DoSecondLater

        #region 时间

        /// <summary>
        /// millis counts milliseconds after the Unix epoch. The epoch is converted to local time
        /// before the milliseconds are added, so the returned DateTime is local.
        /// </summary>
        public static DateTime UnixTimeStampToDate(long millis)
        {
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddMilliseconds(millis);
        }

        public static long DateTimeToSec(DateTime dateTime)
        {
            // 621355968000000000 is the tick count of the Unix epoch, and one tick is 100 ns.
            // Dividing by 10,000,000 therefore gives whole seconds, truncated.
            return (dateTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
        }

        public static long DateTimeToMillis(DateTime dateTime)
        {
            // Same epoch offset. Dividing by 10,000 ticks per millisecond gives Unix milliseconds,
            // so a time 1.5 s after the epoch yields 1500.
            return (dateTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000;
        }

        public static long CurrentTimeMillis()
        {
            // DateTime.Now is local, but DateTimeToMillis converts to UTC first, so the result
            // does not depend on the time zone.
            return DateTimeToMillis(System.DateTime.Now);
        }

        public static long CurrentTimeSeconds()
        {
            return DateTimeToSec(DateTime.Now);
        }

        #endregion 时间

        #region Ui 操作

        private static IUiInvoker _uiInvoker;

        /// <summary>
        /// When no IUiInvoker is registered the action is silently dropped, and the lookup repeats
        /// on the next call.
        /// </summary>
        public static void DoUi(Action action)
        {
            if (_uiInvoker == null) _uiInvoker = DependencyService.Get<IUiInvoker>();
            _uiInvoker?.Invoker(action);
        }
        #endregion Ui 操作

        #region 反射属性绑定

        /// <summary>
        /// Subscribes to source.PropertyChanged so that each notification for propertySource copies
        /// the getter's value into dist's propertyDist setter. Setup throws if source lacks
        /// INotifyPropertyChanged, if dist has no public one-argument setter of that name, if
        /// source has no public getter, or if the two types differ. The handler is never removed
        /// here, so source keeps dist reachable.
        /// </summary>
        public static void BindingOneWay(object source, string propertySource, object dist, string propertyDist)
        {
            if (source is INotifyPropertyChanged sourceObservable)
            {
                // Only public methods are searched, by their compiler-generated set_ name, so
                // private setters are not found.
                MethodInfo[] distMethods = dist.GetType().GetMethods();
                Type distPropertyType = null;
                MethodInfo setMethodInfo = null;
                foreach (var methodInfo in distMethods)
                {
                    if (methodInfo.Name == ("set_" + propertyDist))
                    {
                        ParameterInfo[] parameters = methodInfo.GetParameters();
                        if (parameters.Length == 1)
                        {
                            distPropertyType = parameters[0].ParameterType;
                            setMethodInfo = methodInfo;
                            break;
                        }
                    }
                }
                if (distPropertyType == null) throw new Exception("dist 没有自动属性 " + propertyDist + "，或者自动属性" + propertyDist + "没有set方法!");

                MethodInfo[] sourceMethods = source.GetType().GetMethods();
                Type sourcePropertyType = null;
                MethodInfo getMethodInfo = null;
                foreach (var methodInfo in sourceMethods)
                {
                    if (methodInfo.Name == ("get_" + propertySource))
                    {
                        sourcePropertyType = methodInfo.ReturnType;
                        getMethodInfo = methodInfo;
                        break;
                    }
                }
                if (sourcePropertyType == null) throw new Exception("source 没有自动属性 " + propertySource + "!");
                // Types must be exactly equal. An int source cannot feed a long or object target,
                // because no conversion is attempted.
                if (distPropertyType != sourcePropertyType) throw new Exception("source的自动属性 " + propertySource + "与dist的自动属性" + propertyDist + "类型不一致，无法绑定!");

                sourceObservable.PropertyChanged += new PropertyChangedEventHandler((sender, args) =>
                {
                    // Only a notification naming exactly propertySource copies the value. A null
                    // or empty PropertyName, which signals that all properties changed, is
                    // ignored. Getter or setter exceptions are logged and swallowed, leaving dist
                    // unchanged.
                    if (args.PropertyName == propertySource)
                    {
                        try
                        {
                            setMethodInfo.Invoke(dist, new object[] { getMethodInfo.Invoke(source, null) });
                        }
                        catch (Exception e)
                        {
                            Debug.AsLog.Log(e);
                        }
                    }
                });
            }
            else
            {
                throw new Exception("source 未实现 INotifyPropertyChanged 接口无法绑定");
            }
        }

        /// <summary>
        /// Installs two one-way bindings, so both objects must implement INotifyPropertyChanged and
        /// both property types must match. If the second call throws, the first binding stays in
        /// place.
        /// </summary>
        public static void BindingTwoWay(object obj1, string obj1Property, object obj2, string obj2Property)
        {
            BindingOneWay(obj1, obj1Property, obj2, obj2Property);
            BindingOneWay(obj2, obj2Property, obj1, obj1Property);
        }

        #endregion 反射属性绑定

        #region Task 和 TaskQueue任务队列

        /// <summary>
        /// Each of the three properties creates its own TaskQueue on first access and returns that
        /// same instance afterwards. NewTaskQueue, by contrast, gives a separate queue on every
        /// call.
        /// </summary>
        public static ITaskQueue HttpTaskQueue => _staticHttpTaskQueue ?? (_staticHttpTaskQueue = NewTaskQueue());
        private static ITaskQueue _staticHttpTaskQueue;

        public static ITaskQueue IoTaskQueue => _staticIoTaskQueue ?? (_staticIoTaskQueue = NewTaskQueue());
        private static ITaskQueue _staticIoTaskQueue;

        public static ITaskQueue NetTaskQueue => _staticNetTaskQueue ?? (_staticNetTaskQueue = NewTaskQueue());
        private static ITaskQueue _staticNetTaskQueue;

        public static ITaskQueue NewTaskQueue()
        {
            return new TaskQueue();
        }

        /// <summary>
        /// These overloads forward to TaskQueue's static ExecuteTask, not to any of the queue
        /// instances above.
        /// </summary>
        public static void ExecuteTask<T>(Func<T> task, Action<Exception, T> callBack)
        {
            TaskQueue.ExecuteTask(task, callBack);
        }

        public static void ExecuteTask(Action task, Action<Exception> callBack)
        {
            TaskQueue.ExecuteTask(task, callBack);
        }

        public static void ExecuteTask<T>(Func<T> task, Action<T> callBack)
        {
            TaskQueue.ExecuteTask(task, callBack);
        }

        public static void ExecuteTask(Action task)
        {
            TaskQueue.ExecuteTask(task);
        }

        #endregion Task 和 TaskQueue任务队列

        #region io文件相关

        public static string GetAbsolutePath(string relativePath)
        {
            // Resolves against the local application-data folder. If relativePath is already
            // rooted, Path.Combine returns it unchanged.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), relativePath);
        }

        /// <summary>
        /// 返回文件的md5
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string Md5File(string fileName)
        {
            // Any failure, such as a missing file or denied access, is logged and turned into a
            // null result, so callers must check for null.
            try
            {
                byte[] result;
                // FileShare.ReadWrite lets the hash be taken while another handle has the file
                // open for writing.
                using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var md5 = new MD5CryptoServiceProvider())
                {
                    result = md5.ComputeHash(fileStream);
                }
                var stringBuilder = new StringBuilder();
                foreach (var b in result)
                {
                    // The 16-byte digest becomes 32 lowercase hex characters ("x2"), unlike
                    // PasswordDevice.Md5Encrypt32, which produces uppercase.
                    stringBuilder.Append(b.ToString("x2"));
                }
                return stringBuilder.ToString();
            }
            catch (Exception e)
            {
                Debug.AsLog.Log(e);
                return null;
            }
        }

        /// <summary>
        /// 获取指定目录下的所有文件，包含子目录
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static List<FileInfo> ListDirectory(string path)
        {
            try
            {
                // Adds each directory's own files before descending into its subdirectories, so
                // the list is depth-first with a directory's files ahead of its children's.
                DirectoryInfo directoryInfo = new DirectoryInfo(path);
                List<FileInfo> listFile = new List<FileInfo>();
                foreach (var item in directoryInfo.GetFiles())
                {
                    listFile.Add(item);
                }

                foreach (var item in directoryInfo.GetDirectories())
                {
                    var one = ListDirectory(item.FullName);
                    // A subdirectory whose scan throws returns null and is skipped, so unreadable
                    // branches are silently missing. Only a failure at the top level returns null
                    // to the caller.
                    if (one != null) listFile.AddRange(one);
                }
                return listFile;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// 磁盘路径无限递归删除空目录
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static void DeleteEmptyDirectory(string path)
        {
            // Repeats because removing an empty leaf can empty its parent. For path/b/c with only
            // c empty, the first pass deletes c and the second deletes b. The loop ends when no
            // empty directory is left, the scan fails or a delete throws. path itself is never
            // deleted, because ListEmptyDirectory reports only directories below it.
            while (true)
            {
                try
                {
                    var empty = ListEmptyDirectory(path);
                    if (empty == null) break;
                    if (empty.Count == 0) break;
                    foreach (var item in empty)
                    {
                        item.Delete();
                    }
                }
                catch (Exception e)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 获取指定目录下的所有空目录，包含子目录
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static List<DirectoryInfo> ListEmptyDirectory(string path)
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(path);
                List<DirectoryInfo> dirList = new List<DirectoryInfo>();
                foreach (var item in directoryInfo.GetDirectories())
                {
                    // 测试在disk是否为空
                    var infos = item.GetFiles();
                    // 测试在disk是否含有子目录
                    var dirs = item.GetDirectories();
                    // A directory with neither files nor subdirectories is reported and not
                    // descended into. Anything else is searched recursively, so one pass finds
                    // only the deepest empty directories of each branch.
                    if (infos.Length == 0 && dirs.Length == 0)
                    {
                        dirList.Add(item);
                        continue;
                    }
                    var one = ListEmptyDirectory(item.FullName);
                    if (one != null) dirList.AddRange(one);
                }
                return dirList;
            }
            catch (Exception e)
            {
                Debug.AsLog.Log(e);
            }
            // Returns null when scanning path itself fails, and DeleteEmptyDirectory treats that
            // as nothing left to delete.
            return null;
        }

        /// <summary>
        /// 创建fileInfo所需的所有不存在的父目录
        /// </summary>
        /// <param name="fileInfo"></param>
        public static void CreateDirectoryInfosIfNot(FileInfo fileInfo)
        {
            // Walks up from the file's directory, collecting each missing level until it reaches
            // an existing ancestor or the root.
            var dirInfo = fileInfo.Directory;
            var emptyDirectory = new List<DirectoryInfo>();
            while (dirInfo != null && !dirInfo.Exists)
            {
                emptyDirectory.Add(dirInfo);
                dirInfo = dirInfo.Parent;
            }
            // Creates from the outermost missing directory inwards. For base/x/y/file.txt with x
            // and y missing, the list is [y, x], so x is created before y.
            for (int i = emptyDirectory.Count; i > 0; i--)
            {
                emptyDirectory[i - 1].Create();
            }
        }

        public static void Notice(SafeList<Action> actions, Action<Exception, Action> onException)
        {
        }

        private static void NoticeActionException(Exception exception, Action action, Action<Exception, Action> onException)
        {
            Association.Start(NoticeActionExceptionIEnumerator(exception, action, onException));
        }

        private static IEnumerator NoticeActionExceptionIEnumerator(Exception exception, Action action, Action<Exception, Action> onException)
        {
            try
            {
                onException?.Invoke(exception, action);
            }
            catch (Exception e)
            {
                Debug.AsLog.Log(e);
            }
            yield return null;
        }

        #endregion io文件相关

        #region ***

        /// <summary>
        /// The key file sits in the local application-data folder, and its path is resolved once
        /// when the class is initialised.
        /// </summary>
        private static readonly string RsaKeyFilePath = GetAbsolutePath("rsakey");

        private static RsaKeyPair _rsaKeyPairPrivate;
        public static SafeList<Action> OnRsaKeyPairChange = new SafeList<Action>();
        public static string DeviceUniqueIdentifier { get; } = "1234";
        /// <summary>
        /// Lazily loads the pair from the key file. Its text is decrypted with PasswordDevice using
        /// DeviceUniqueIdentifier as the password, then parsed as a JSON array whose items 0 and 1
        /// are the public and private keys in Java key format. When the file is absent, a new pair
        /// comes from RsaKeyPair.CreateNewDorvaLiaRsaKeyPair with argument 2048.
        /// </summary>
        public static RsaKeyPair RsaKeyPair
        {
            get
            {
                if (_rsaKeyPairPrivate == null)
                {
                    if (File.Exists(RsaKeyFilePath))
                    {
                        try
                        {
                            var rsakey = PasswordDevice.DecryptBase64StrToStr(File.ReadAllText(RsaKeyFilePath, Encoding.UTF8), DeviceUniqueIdentifier);
                            var rsaArray = Newtonsoft.Json.Linq.JArray.Parse(rsakey);
                            _rsaKeyPairPrivate = new RsaKeyPair(RsaPublicKey.CreateFromJavaKey((string)rsaArray[0]), RsaPrivateKey.CreateFromJavaKey((string)rsaArray[1]));
                        }
                        catch (Exception)
                        {
                            // Any decrypt, parse or key-creation failure deletes the file and
                            // re-enters the getter. With the file gone, that call takes the
                            // create-new branch, so the recursion goes only one level deep.
                            File.Delete(RsaKeyFilePath);
                            return RsaKeyPair;
                        }
                    }
                    else
                    {
                        _rsaKeyPairPrivate = RsaKeyPair.CreateNewDorvaLiaRsaKeyPair(2048);
                    }
                }
                return _rsaKeyPairPrivate;
            }
        }

        #endregion ***

        #region 数字大小端，高低字节

        /// <summary>
        /// 获取自定义int的字节，高字节在前
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] JavaStandardIntToBytes(int value)
        {
            // BitConverter uses the machine's byte order, so reversing gives the high byte first
            // only on little-endian hosts. There, 258 becomes [0, 0, 1, 2].
            return ReverseOrderBytes(BitConverter.GetBytes(value));
        }

        /// <summary>
        /// Returns a reversed copy and leaves the input array untouched.
        /// </summary>
        private static byte[] ReverseOrderBytes(byte[] bytes)
        {
            var toBytes = new byte[bytes.Length];
            for (int i = 0; i < toBytes.Length; i++)
            {
                toBytes[i] = bytes[bytes.Length - i - 1];
            }
            return toBytes;
        }

        /// <summary>
        /// 获取自定义自定义int的字节，高字节在前
        /// </summary>
        /// <param name="bs"></param>
        /// <returns></returns>
        public static int JavaStandardBytesToInt(byte[] bs)
        {
            // Reverses the whole array and then reads four bytes from index 0, so bs should hold
            // exactly four bytes. With more, the value comes from the last four; with fewer,
            // ToInt32 throws. [0, 0, 1, 2] gives 258 on a little-endian host.
            return BitConverter.ToInt32(ReverseOrderBytes(bs), 0);
        }

        #endregion 数字大小端，高低字节

        #region 统计下载文件大小

        /// <summary>
        /// Binary multiples: K = 1024 bytes, M = 1,048,576 bytes and G = 1,073,741,824 bytes.
        /// </summary>
        private const long K = 1024;
        private const long M = K * K;
        private const long G = M * K;

        /// <summary>
        /// 将字节长度 转换为容易阅读的字符串
        /// </summary>
        /// <param name="bytesLen">长度</param>
        /// <returns></returns>
        public static string BytesLenToString(long bytesLen)
        {
            // Picks the largest unit the length reaches and prints two decimals in the current
            // culture's format, so 1536 gives 1.50K and 1023 gives 1023B. The value is cast to
            // float first, so very large lengths lose precision in their low digits.
            if (bytesLen >= G)
            {
                var d = ((float)bytesLen / G);
                return d.ToString("0.00") + "G";
            }
            else if (bytesLen >= M)
            {
                var d = ((float)bytesLen / M);
                return d.ToString("0.00") + "M";
            }
            else if (bytesLen >= K)
            {
                return ((float)bytesLen / K).ToString("0.00") + "K";
            }
            return bytesLen.ToString() + "B";
        }

        #endregion 统计下载文件大小

        #region ***

        /// <summary>
        /// One generator seeded once at class initialisation, so every caller draws from the same
        /// sequence.
        /// </summary>
        public static System.Random Random = new System.Random();

        #endregion ***
    }
}
