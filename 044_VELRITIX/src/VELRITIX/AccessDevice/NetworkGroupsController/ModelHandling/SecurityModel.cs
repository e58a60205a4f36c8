/*
 * Holds one device model's security capabilities: which authentication, LDAP, login and
 * per-function permission options it allows for users and for guests, plus field definitions for
 * server, domain, LDAP attribute and authentication server entries. Nothing in this class sets the
 * properties. Only AllowDomainNamesList is computed, from DomainNamesListSize. GetServerTypeText
 * maps a raw server type string onto one entry of AllowServerTypes, and
 * IsNetworkUserPropertySupported reports whether any LDAP user property option is present. Clone
 * returns a copy whose server type list and field definitions are separate objects, so changes
 * made to them through the copy leave this instance unchanged.
 */
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling
{
    /// <summary>
    /// セキュリティ設定モデルクラス
    /// </summary>
    public sealed class SecurityModel
    {
        #region 公開メソッド
        /// <summary>
        /// サーバ種類リストから該当するサーバ種類テキストを取得
        /// </summary>
        /// <param name="type">サーバ種類</param>
        /// <returns>サーバ種類テキスト</returns>
        public String GetServerTypeText(string type)
        {
            // Callers get this empty string back when no entry in AllowServerTypes matches, so an
            // empty result means nothing was found rather than an error.
            var serverTypeText = String.Empty;
            // Only the first underscore counts. When there is none, IndexOf returns -1 and index +
            // 1 on the next line becomes 0, so the whole string is used. A null type throws here.
            int index = type.IndexOf("_");
            // Everything after the first underscore is the name to look for: "xx_Ldap" gives
            // "Ldap" and "a_b_c" gives "b_c". A type that ends in an underscore gives an empty
            // name.
            var serverName = type.Substring(index + 1);

            // Entries are scanned in list order, so that order decides which entry wins when
            // several could match. A null AllowServerTypes makes this loop throw.
            foreach (var st in AllowServerTypes)
            {
                // Only the searched name is lowercased, not the entry, so this tests whether the
                // entry as stored contains the lowercased name. With the name "Ldap", an entry
                // "openldap" matches but "LDAP" does not. An empty name matches the first entry,
                // because every string contains the empty string at index 0. The comparison uses
                // the current culture.
                if (st.IndexOf(serverName.ToLower()) > -1)
                {
                    // The whole matching entry is returned, not the searched name.
                    serverTypeText = st;
                    // Stopping at the first match means later entries are never examined, even if
                    // one of them would match more exactly.
                    break;
                }
            }
            return serverTypeText;
        }
        #endregion 公開メソッド

        #region プロパティ
        /// <summary>モデル名</summary>
        public String ModelName { get; set; }
        /// <summary>モデル種別</summary>
        public String ModelType { get; set; }
        /// <summary>プロトコル種別</summary>
        public PACControllerType ProtocolType { get; set; }
        /// <summary>利用者ログイン許可</summary>
        public Boolean AllowEnableUserLogin { get; set; }
        /// <summary>ネットワーク認証方式許可</summary>
        public Boolean AllowNetworkAuthentication { get; set; }
        /// <summary>本体内認証方式許可</summary>
        public Boolean AllowLocalAuthentication { get; set; }
        /// <summary>ドメインサーバ登録許可</summary>
        public Boolean AllowDomainServerConf { get; set; }
        /// <summary>不明JOBの印刷設定許可</summary>
        public Boolean AllowPermitUnknownJob { get; set; }
        /// <summary>サーバ種類リスト</summary>
        public List<String> AllowServerTypes { get; set; }
        /// <summary>サーバ名設定項目定義</summary>
        public FieldDescription ServerName { get; set; }
        /// <summary>ドメイン名設定項目定義</summary>
        public FieldDescription DomainName { get; set; }
        /// <summary>機外認証サーバ1設定項目定義</summary>
        public FieldDescription AuthServer1 { get; set; }
        /// <summary>機外認証サーバ2設定項目定義</summary>
        public FieldDescription AuthServer2 { get; set; }
        /// <summary>機外認証ドメイン名リストサイズ</summary>
        public Int32 DomainNamesListSize { get; set; }
        /// <summary>LDAPサーバ名設定項目定義</summary>
        public FieldDescription LdapServerName { get; set; }
        /// <summary>名前1属性名設定項目定義</summary>
        public FieldDescription Name1Name { get; set; }
        /// <summary>名前2属性名設定項目定義</summary>
        public FieldDescription Name2Name { get; set; }
        /// <summary>メール属性設定項目定義</summary>
        public FieldDescription EmailName { get; set; }
        /// <summary>LDAP属性操作許可</summary>
        public Boolean AllowObtainNetworkUserProperty { get; set; }
        /// <summary>LDAPポート番号操作許可</summary>
        public Boolean AllowLdapPortNumber { get; set; }
        /// <summary>LDAP暗号化設定操作許可</summary>
        public Boolean AllowLdapEncryption { get; set; }
        /// <summary>検索タイムアウト操作許可</summary>
        public Boolean AllowSearchTimeout { get; set; }
        /// <summary>LDAP認証方式操作許可</summary>
        public Boolean AllowLdapAuthenticationType { get; set; }
        /// <summary>認証方式（SASL with Sign)設定許可</summary>
        public Boolean AllowAuthenticationTypeSaslWithSign { get; set; }
        /// <summary>KM-WSDLバージョン確認</summary>
        public Boolean CheckBRAVALIAVersion { get; set; }
        /// <summary>使用可能なポート番号</summary>
        public Boolean AllowPortNumber { get; set; }
        /// <summary>使用可能なポート番号</summary>
        public Boolean AllowPortNumberPossible { get; set; }
        /// <summary>パスワード操作許可</summary>
        public Boolean AllowPasswordLogin { get; set; }
        /// <summary>PIN操作許可</summary>
        public Boolean AllowPinLogin { get; set; }
        /// <summary>キーボード入力操作許可</summary>
        public Boolean AllowKeyboardLogin { get; set; }
        /// <summary>本体内認可時の操作許可</summary>
        public Boolean AllowLocalAuthorization { get; set; }
        /// <summary>ゲストの利用者として認可操作許可</summary>
        public Boolean AllowGuestAuthorization { get; set; }
        /// <summary>簡易ログイン操作許可</summary>
        public Boolean AllowSimpleLogin { get; set; }
        /// <summary>保存文書プリントは自分が受け付けたバッチ文書の文書プリントに限定操作許可</summary>
        public Boolean AllowUseMyJobBatchOutput { get; set; }
        /// <summary>印刷終了後は認証結果を解除操作許可</summary>
        public Boolean AllowAuthStatusAfterPrinting { get; set; }
        /// <summary>プリントは認証時に入力したPINコードの番号のみ選択操作許可</summary>
        public Boolean AllowUsePinCodeAndNumberPrints { get; set; }
        /// <summary>ネットワーク認証ユーザー自動登録操作許可</summary>
        public Boolean AllowRegisterLoginNetworkUser { get; set; }
        /// <summary>古いネットワーク認証ユーザ削除操作許可</summary>
        public Boolean AllowDeleteOldNetworkUser { get; set; }
        /// <summary>強制切替えの操作許可</summary>
        public Boolean AllowExpirationSetting { get; set; }
        /// <summary>ネットワーク認証ユーザ有効期間の操作許可</summary>
        public Boolean AllowNetworkUserValidityPeriod { get; set; }
        /// <summary>機外認証ドメイン名リストリストの操作許可</summary>
        public Boolean AllowDomainNamesList
        {
            get
            {
                // This value is computed and cannot be set directly. A size of 3 gives true, while
                // 0 or any negative size gives false. Changing DomainNamesListSize changes this
                // result immediately.
                return this.DomainNamesListSize > 0;
            }
        }
        /// <summary>文書プリント（モノクロ）操作許可</summary>
        public Boolean AllowPermitPrintBlackAndWhite { get; set; }
        /// <summary>文書プリント（カラー）操作許可</summary>
        public Boolean AllowPermitPrintFullColor { get; set; }
        /// <summary>原稿読み込み&コピー（モノクロ）操作許可</summary>
        public Boolean AllowPermitCopyBlackAndWhite { get; set; }
        /// <summary>原稿読み込み&コピー（2色カラー）操作許可</summary>
        public Boolean AllowPermitCopySingleColor { get; set; }
        /// <summary>原稿読み込み&コピー（カラー）操作許可</summary>
        public Boolean AllowPermitCopyFullColor { get; set; }
        /// <summary>ファイルの送信操作許可</summary>
        public Boolean AllowPermitSend { get; set; }
        /// <summary>FAX送信操作許可</summary>
        public Boolean AllowPermitFaxSend { get; set; }
        /// <summary>ファイルの蓄積操作許可</summary>
        public Boolean AllowPermitStoringInBox { get; set; }
        /// <summary>プレビューチェック&送信操作許可</summary>
        public Boolean AllowPermitStoringInBoxChecking { get; set; }
        /// <summary>ジョブボックスに戻す状態での蓄積操作許可</summary>
        public Boolean AllowPermitStoringInBoxWithJobBox { get; set; }
        /// <summary>ファイルはメモリ受信後にプリント以外の静的な変更を行わないを操作許可</summary>
        public Boolean AllowPermitStoringInMemory { get; set; }
        /// <summary>2in1/4in1レイアウトのプリント操作許可</summary>
        public Boolean AllowPermitCopyPrintCombine { get; set; }
        /// <summary>両面プリント操作許可</summary>
        public Boolean AllowPermitCopyPrintDuplex { get; set; }
        /// <summary>カラー印刷部数削減（エコプリント）操作許可</summary>
        public Boolean AllowPermitCopyPrintEcoPrint { get; set; }
        /// <summary>ゲストユーザーの文書プリント（モノクロ）操作有無</summary>
        public Boolean GuestAllowPermitPrintBlackAndWhite { get; set; }
        /// <summary>ゲストユーザーの文書プリント（カラー）操作有無</summary>
        public Boolean GuestAllowPermitPrintFullColor { get; set; }
        /// <summary>ゲストユーザーの原稿読み込み&コピー（モノクロ）操作有無</summary>
        public Boolean GuestAllowPermitCopyBlackAndWhite { get; set; }
        /// <summary>ゲストユーザーの原稿読み込み&コピー（2色カラー）操作有無</summary>
        public Boolean GuestAllowPermitCopySingleColor { get; set; }
        /// <summary>ゲストユーザーの原稿読み込み&コピー（カラー）操作有無</summary>
        public Boolean GuestAllowPermitCopyFullColor { get; set; }
        /// <summary>ゲストユーザーのファイルの送信操作有無</summary>
        public Boolean GuestAllowPermitSend { get; set; }
        /// <summary>ゲストユーザーのFAX送信操作有無</summary>
        public Boolean GuestAllowPermitFaxSend { get; set; }
        /// <summary>ゲストユーザーのファイルの蓄積操作有無</summary>
        public Boolean GuestAllowPermitStoringInBox { get; set; }
        /// <summary>ゲストユーザーのプレビューチェック&送信操作有無</summary>
        public Boolean GuestAllowPermitStoringInBoxChecking { get; set; }
        /// <summary>ゲストユーザーのジョブボックスに戻す状態での蓄積操作有無</summary>
        public Boolean GuestAllowPermitStoringInBoxWithJobBox { get; set; }
        /// <summary>ゲストユーザーのファイルはメモリ受信後にプリント以外の静的な変更を行わないを操作有無</summary>
        public Boolean GuestAllowPermitStoringInMemory { get; set; }
        /// <summary>ゲストユーザーの2in1/4in1レイアウトのプリント操作有無</summary>
        public Boolean GuestAllowPermitCopyPrintCombine { get; set; }
        /// <summary>ゲストユーザーの両面プリント操作有無</summary>
        public Boolean GuestAllowPermitCopyPrintDuplex { get; set; }
        /// <summary>ゲストユーザーのカラー印刷部数削減（エコプリント）</summary>
        public Boolean GuestAllowPermitCopyPrintEcoPrint { get; set; }
        #endregion プロパティ

        #region パブリックメソッド
        /// <summary>
        /// ネットワークユーザプロパティ設定項目が含まれているか確認する
        /// </summary>
        /// <returns>ネットワークユーザプロパティ設定項目が含まれているか</returns>
        public Boolean IsNetworkUserPropertySupported()
        {
            // The result is true if any of five LDAP permission flags is true, or if any of four
            // LDAP field definitions (server name, name 1, name 2, email) is present. It is false
            // only when all nine are false or null. ServerName, DomainName, the two auth servers
            // and AllowAuthenticationTypeSaslWithSign do not affect the result.
            return  this.AllowObtainNetworkUserProperty || this.AllowLdapPortNumber
                || this.AllowSearchTimeout || this.AllowLdapEncryption || this.AllowLdapAuthenticationType
                || this.LdapServerName != null || this.Name1Name != null || this.Name2Name != null
                || this.EmailName != null;
        }
        #endregion パブリックメソッド
        #region インターフェース
        /// <summary>
        /// 自身の複製を作成する
        /// </summary>
        /// <returns>自身の複製</returns>
        public Object Clone()
        {
            // MemberwiseClone copies every property value at once, including the Booleans, the
            // Int32 size and the strings; sharing the strings is harmless because strings cannot
            // be changed. Reference members still point at the original's objects at this point,
            // and the steps below replace them.
            var security = (SecurityModel)this.MemberwiseClone();
            
            //AllowServerTypes
            if (this.AllowServerTypes != null)
            {
                // This makes a new list with the same entries, so adding or removing server types
                // on the copy leaves the original's list unchanged. A null list is already null in
                // the copy.
                security.AllowServerTypes = new List<string>(this.AllowServerTypes);
            }

            //ServerName
            if (this.ServerName != null)
            {
                // Each FieldDescription is replaced by the result of its own Clone, cast back to
                // FieldDescription. The null checks are needed because calling Clone on a null
                // definition would throw, and a null definition is already null in the copy.
                security.ServerName = (FieldDescription)this.ServerName.Clone();
            }

            //DomainName
            if (this.DomainName != null)
            {
                security.DomainName = (FieldDescription)this.DomainName.Clone();
            }

            //LdapServerName
            if (this.LdapServerName != null)
            {
                security.LdapServerName = (FieldDescription)this.LdapServerName.Clone();
            }

            //Name1Name
            if (this.Name1Name != null)
            {
                security.Name1Name = (FieldDescription)this.Name1Name.Clone();
            }

            //Name2Name
            if (this.Name2Name != null)
            {
                security.Name2Name = (FieldDescription)this.Name2Name.Clone();
            }

            //EmailName
            if (this.EmailName != null)
            {
                security.EmailName = (FieldDescription)this.EmailName.Clone();
            }

            //AuthServer1
            if (this.AuthServer1 != null)
            {
                security.AuthServer1 = (FieldDescription)this.AuthServer1.Clone();
            }

            // AuthServer2
            if (this.AuthServer2 != null)
            {
                security.AuthServer2 = (FieldDescription)this.AuthServer2.Clone();
            }

            // The copy is returned as Object, so callers must cast it back to SecurityModel before
            // use.
            return security;
        }
        #endregion インターフェース
    }
}
