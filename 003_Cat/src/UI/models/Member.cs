/*
 * Holds the signed-in member's profile as change-notifying properties plus the remembered login
 * credentials, shared through a lazily created Current instance. Each setter returns early when
 * the value is unchanged and otherwise raises OnPropertyChanged with the property name. Assigning
 * AutoMemberInfo copies its fields into the individual properties, so listeners on those
 * properties see the new data. AutoPhoneNum and AutoPassword keep no field: they read and write
 * encrypted files through PasswordDevice on every access.
 */
using System;
using System.IO;
using Cat.Lib;
using _protocol;
using _protocol.pojo;

namespace Cat.UI.models
{
    class Member : BaseModel
    {
        public Member()
        {
        }

        /// <summary>
        /// File names passed to CatSystem.GetAbsolutePath for the stored account and password.
        /// </summary>
        private const string AccountPath = "cat_accoun22";
        private const string PasswordPath = "cat_passwor22";
        /// <summary>
        /// Shared key for PasswordDevice encryption and decryption of both credential files.
        /// </summary>
        private const string ChangePassword = "qwetc3y6";

        #region 数据
        private int _id;
        public int Id
        {
            get { return _id; }
            set
            {
                if (_id == value)
                {
                    return;
                }

                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        private string _phoneNum;
        public string PhoneNum
        {
            get { return _phoneNum; }
            set
            {
                // Ordinal comparison, so values differing only in letter case still count as a
                // change and raise a notification.
                if (string.Equals(_phoneNum, value, StringComparison.Ordinal))
                {
                    return;
                }

                _phoneNum = value;
                OnPropertyChanged(nameof(PhoneNum));
            }
        }

        private string _nickName;
        public string NickName
        {
            get { return _nickName; }
            set
            {
                if (string.Equals(_nickName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _nickName = value;
                OnPropertyChanged(nameof(NickName));
            }
        }

        private int _headIco;
        public int HeadIco
        {
            get { return _headIco; }
            set
            {
                if (_headIco == value)
                {
                    return;
                }

                _headIco = value;
                OnPropertyChanged(nameof(HeadIco));
            }
        }

        /// <summary>
        /// Filled from MemberInfo.smallMoney divided by 100 when AutoMemberInfo is assigned.
        /// </summary>
        private long _smallMoney;
        public long SmallMoney
        {
            get { return _smallMoney; }
            set
            {
                if (_smallMoney == value)
                {
                    return;
                }

                _smallMoney = value;
                OnPropertyChanged(nameof(SmallMoney));
            }
        }

        /**
         * 实名制状态（0：未认证；1：已认证）
         */
        private int _realnameStatus;
        public int RealnameStatus
        {
            get { return _realnameStatus; }
            set
            {
                if (_realnameStatus == value)
                {
                    return;
                }

                _realnameStatus = value;
                OnPropertyChanged(nameof(RealnameStatus));
            }
        }

        /// <summary>
        /// 分享码
        /// </summary>
        private string _shareCode;
        public string ShareCode
        {
            get { return _shareCode; }
            set
            {
                if (string.Equals(_shareCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                _shareCode = value;
                OnPropertyChanged(nameof(ShareCode));
            }
        }

        /// <summary>
        /// 分享网站链接
        /// </summary>
        private string _shareUrl;
        public string ShareUrl
        {
            get { return _shareUrl; }
            set
            {
                if (string.Equals(_shareUrl, value, StringComparison.Ordinal))
                {
                    return;
                }

                _shareUrl = value;
                OnPropertyChanged(nameof(ShareUrl));
            }
        }

        /// <summary>
        /// 市场设置
        /// </summary>
        private MarkeSetting _markeSetting;
        public MarkeSetting MarkeSetting
        {
            get { return _markeSetting; }
            set
            {
                // Static object.Equals: two nulls are equal, one null is a change, otherwise
                // MarkeSetting's own Equals decides.
                if (Equals(_markeSetting, value))
                {
                    return;
                }

                _markeSetting = value;
                OnPropertyChanged(nameof(MarkeSetting));
            }
        }

        private string _version = "1.1.0.0.4";
        public string Version
        {
            get { return _version; }
            set
            {
                if (string.Equals(_version, value, StringComparison.Ordinal))
                {
                    return;
                }

                _version = value;
                OnPropertyChanged(nameof(Version));
            }
        }

        public string AutoPhoneNum
        {
            get
            {
                // No caching: each read touches the file system and decrypts again.
                var absolutePath = CatSystem.GetAbsolutePath(AccountPath);
                if (!File.Exists(absolutePath))
                {
                    return null;
                }

                var readAllBytes = File.ReadAllBytes(absolutePath);
                // An existing but empty file is treated the same as a missing one and yields null.
                if (readAllBytes.Length == 0)
                {
                    return null;
                }

                return PasswordDevice.DecryptBytesToStr(readAllBytes, ChangePassword);
            }
            set
            {
                // The comparison reads and decrypts the current file through the getter, so an
                // unchanged value causes no file write and no notification.
                if (string.Equals(AutoPhoneNum, value, StringComparison.Ordinal))
                {
                    return;
                }

                var absolutePath = CatSystem.GetAbsolutePath(AccountPath);
                // The old file is deleted before any write, so assigning null simply clears the
                // stored account.
                if (File.Exists(absolutePath))
                {
                    Debug.Log("删除账号文件");
                    File.Delete(absolutePath);
                }
                if (value != null)
                {
                    var bytes = PasswordDevice.EncryptStrToBytes(value, ChangePassword);
                    Debug.Log("写入账号：" + bytes.Length);
                    File.WriteAllBytes(absolutePath, bytes);
                }
                OnPropertyChanged(nameof(AutoPhoneNum));
            }
        }

        public string AutoPassword
        {
            get
            {
                var absolutePath = CatSystem.GetAbsolutePath(PasswordPath);
                if (!File.Exists(absolutePath))
                {
                    return null;
                }

                var readAllBytes = File.ReadAllBytes(absolutePath);
                if (readAllBytes.Length == 0)
                {
                    return null;
                }

                return PasswordDevice.DecryptBytesToStr(readAllBytes, ChangePassword);
            }
            set
            {
                // Same compare, delete, then write sequence as AutoPhoneNum, applied to the
                // password file.
                if (string.Equals(AutoPassword, value, StringComparison.Ordinal))
                {
                    return;
                }

                var absolutePath = CatSystem.GetAbsolutePath(PasswordPath);
                if (File.Exists(absolutePath))
                {
                    Debug.Log("删除密码文件");
                    File.Delete(absolutePath);
                }
                if (value != null)
                {
                    var bytes = PasswordDevice.EncryptStrToBytes(value, ChangePassword);
                    Debug.Log("写入密码：" + bytes.Length);
                    File.WriteAllBytes(absolutePath, bytes);
                }
                OnPropertyChanged(nameof(AutoPassword));
            }
        }

        private MemberInfo _autoMemberInfo;
        public MemberInfo AutoMemberInfo
        {
            get { return _autoMemberInfo; }
            set
            {
                if (Equals(_autoMemberInfo, value))
                {
                    return;
                }

                // A null value skips the copy, so Id, PhoneNum and the other properties keep their
                // previous values while AutoMemberInfo becomes null.
                if (value != null)
                {
                    Id = value.id;
                    PhoneNum = value.phoneNum;                    
                    NickName = value.nickName;
                    HeadIco = value.headIco;
                    // Integer division truncates: smallMoney 12345 becomes 123, and 99 becomes 0.
                    SmallMoney = value.smallMoney / 100L;
                    RealnameStatus = value.realnameStatus;
                    ShareCode = value.shareCode;
                    ShareUrl = value.shareUrl;
                }
                // The field is set after the individual properties, so their change notifications
                // fire before the AutoMemberInfo notification.
                _autoMemberInfo = value;
                OnPropertyChanged(nameof(AutoMemberInfo));
            }
        }      

        private int _connectCount;
        public int ConnectCount
        {
            // Post-increment: each read returns the current count and then adds one, so successive
            // reads give 0, 1, 2; there is no setter and no change notification.
            get { return _connectCount++; }
        }

        private bool _isAutoLogin;
        public bool IsAutoLogin
        {
            get { return _isAutoLogin; }
            set
            {
                if (_isAutoLogin == value)
                {
                    return;
                }

                _isAutoLogin = value;
                OnPropertyChanged(nameof(IsAutoLogin));
            }
        }
        #endregion

        private static Member _staticCurrent;
        public static Member Current
        {
            get
            {
                // Created on first read without locking; later reads return the same instance.
                _staticCurrent = _staticCurrent ?? new Member();
                return _staticCurrent;
            }
        }
    }
}
