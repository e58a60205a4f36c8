using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using Soap=VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using ValueObjects = VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DocumentBoxController
{
    public class DoCallBack
    {
        public void CallBackCaller(CallBack del, int totalBox, int removedBox)
        {
            del(totalBox, removedBox);
        }
    }

    public class ForceRemoveAllBoxThread
    {
        readonly DocumentBoxController controller;
        readonly BoxKindWithAll boxType;
        readonly CallBack callback;
        readonly DelegForCallBack dele;
        DoCallBack doCallBack;
        readonly ValueObjects.BoxListValue	removeBoxList;

        public ForceRemoveAllBoxThread(DocumentBoxController controller, BoxKindWithAll boxType, CallBack callback)
        {
            this.controller = controller;
            this.boxType = boxType;

            if (callback != null)
            {
                this.callback = callback;
                doCallBack = new DoCallBack();
                dele = new DelegForCallBack(doCallBack.CallBackCaller);
            }
        }

        public ForceRemoveAllBoxThread(DocumentBoxController controller, ValueObjects.BoxListValue removeBoxList, CallBack callback)
        {
            this.controller = controller;
            this.removeBoxList = removeBoxList;
            if (callback != null)
            {
                this.callback = callback;
                doCallBack = new DoCallBack();
                dele = new DelegForCallBack(doCallBack.CallBackCaller);
            }
        }

        /// <summary>
        /// 指定されたボックス種別のボックスを強制的に、ＢＯＸ内の文書ごと削除します。
        /// </summary>
        /// <returns></returns>
        public BOX_REMOVED_LIST ForceRemoveAllBox()
        {
            BOX_REMOVED_LIST ybrl = new BOX_REMOVED_LIST();
            BOX_REMOVED_LIST brl = new BOX_REMOVED_LIST();
            ArrayList resultList = new ArrayList();
            DocumentBoxController.DeviceType DeviceType = this.controller.DeviceTypeValue;
            switch (DeviceType)
            {

                //--台数分ループ
                //	１．受け取ったボックス種別のボックス一覧を取得
                //		“すべてのボックス” の場合はボックス毎に設定をお願いします
                //	２．取得したボックス一覧を送る
                //	３．返ってきた結果を確認し PASSWORD INCORRECT だったものが
                //		あればそのボックスをもう一度文書ごと削除する
                //	４．次のボックスへ
                case DocumentBoxController.DeviceType.IS:
                case DocumentBoxController.DeviceType.DFAL3100:
                    BOX_REMOVED_LIST tmp_ybrl = new BOX_REMOVED_LIST();
                    ValueObjects.BoxListValue tmp_bl = new ValueObjects.BoxListValue();
                    int iDoneCnt = 0;

                    //--リストが決まっている場合はリストから取る。
                    if (this.removeBoxList != null)
                    {
                        tmp_bl = this.removeBoxList;
                    }
                    else
                    {
                        tmp_bl = this.controller.getBoxList();
                    }
                    if (callback != null)
                    {
                        dele.Invoke(this.callback, tmp_bl.UserBoxCount + tmp_bl.FaxRxBoxCount, iDoneCnt);
                    }

                    if ((tmp_bl.UserBoxCount + tmp_bl.FaxRxBoxCount) == 0)
                    {
                        return ybrl;
                    }

                    ValueObjects.BoxListValue postBoxList = new ValueObjects.BoxListValue();

                    foreach (ValueObjects.BoxValue bv in tmp_bl.Boxes)
                    {
                        if ((bv.BoxType == BoxKind.user_box) || (bv.BoxType == BoxKind.fax_box))
                        {
                            iDoneCnt++;
                        }

                        postBoxList.Addbox(bv);
                        if (postBoxList.Boxes.Count == 20)
                        {
                            //--取得したboxListをそのまま渡す
                            tmp_ybrl = this.controller.removeBox(postBoxList);

                            ValueObjects.BoxListValue removeBoxList = new ValueObjects.BoxListValue();
                            if (
                                ((tmp_ybrl != null) && (tmp_ybrl.RemoveInfo != null))
                                )
                            {
                                foreach (REMOVE_INFO ri in tmp_ybrl.RemoveInfo)
                                {
                                    //--０じゃないものでFaxポーリングBOXじゃないものはすべてのデータを削除
                                    if (!ri.RemoveResult.Equals("0") && (ri.BoxBaseInfo.BoxKind != BoxKind.fax_polling_box))
                                    {
                                        string pass = string.Empty;
                                        foreach (ValueObjects.BoxValue t_bv in tmp_bl.Boxes)
                                        {
                                            if ((t_bv.BoxType == ri.BoxBaseInfo.BoxKind) &&
                                                (t_bv.BoxNumber == int.Parse(ri.BoxBaseInfo.BoxNumber)))
                                            {
                                                pass = t_bv.BoxPassword;
                                            }
                                        }
                                        this.controller.removeDocAll(ri.BoxBaseInfo.BoxKind, ri.BoxBaseInfo.BoxNumber, pass);

                                        foreach (ValueObjects.BoxValue bvl in postBoxList.Boxes)
                                        {
                                            if ((ri.BoxBaseInfo.BoxKind == bvl.BoxType))
                                            {
                                                if (int.Parse(ri.BoxBaseInfo.BoxNumber) == bvl.BoxNumber)
                                                {
                                                    removeBoxList.Addbox(bvl);
                                                }
                                            }
                                        }
                                    }
                                }
                                //--１件でも削除対象があったら処理する
                                if (removeBoxList.Boxes.Count != 0)
                                {
                                    ybrl = this.controller.removeBox(removeBoxList);
                                    if ((ybrl != null) && (ybrl.RemoveInfo != null))
                                    {
                                        if (ybrl.RemoveInfo.Length != 0)
                                        {
                                            resultList.AddRange(ybrl.RemoveInfo);
                                        }
                                    }
                                }

                            }

                            postBoxList.Boxes.Clear();
                            if (callback != null)
                            {
                                dele.Invoke(this.callback, tmp_bl.UserBoxCount + tmp_bl.FaxRxBoxCount, iDoneCnt);
                            }
                        }

                    }

                    //--残りを処理
                    if (postBoxList.Boxes.Count != 0)
                    {
                        //--取得したboxListをそのまま渡す
                        tmp_ybrl = this.controller.removeBox(postBoxList);

                        ValueObjects.BoxListValue removeBoxList = new ValueObjects.BoxListValue();
                        if (
                            ((tmp_ybrl != null) && (tmp_ybrl.RemoveInfo != null))
                            )
                        {
                            foreach (REMOVE_INFO ri in tmp_ybrl.RemoveInfo)
                            {
                                //--０じゃないものでFaxポーリングBOXじゃないものはすべてのデータを削除
                                if (!ri.RemoveResult.Equals("0") && (ri.BoxBaseInfo.BoxKind != BoxKind.fax_polling_box))
                                {
                                    string pass = string.Empty;
                                    foreach (ValueObjects.BoxValue t_bv in tmp_bl.Boxes)
                                    {
                                        if ((t_bv.BoxType == ri.BoxBaseInfo.BoxKind) &&
                                            (t_bv.BoxNumber == int.Parse(ri.BoxBaseInfo.BoxNumber)))
                                        {
                                            pass = t_bv.BoxPassword;
                                        }
                                    }
                                    this.controller.removeDocAll(ri.BoxBaseInfo.BoxKind, ri.BoxBaseInfo.BoxNumber, pass);

                                    foreach (ValueObjects.BoxValue bvl in tmp_bl.Boxes)
                                    {
                                        if ((ri.BoxBaseInfo.BoxKind == bvl.BoxType))
                                        {
                                            if (int.Parse(ri.BoxBaseInfo.BoxNumber) == bvl.BoxNumber)
                                            {
                                                removeBoxList.Addbox(bvl);
                                            }
                                        }
                                    }
                                }
                            }
                            //--１件でも削除対象があったら処理する
                            if (removeBoxList.Boxes.Count != 0)
                            {
                                ybrl = this.controller.removeBox(removeBoxList);
                                if ((ybrl != null) && (ybrl.RemoveInfo != null))
                                {
                                    if (ybrl.RemoveInfo.Length != 0)
                                    {
                                        resultList.AddRange(ybrl.RemoveInfo);
                                    }
                                }
                            }

                        }


                        if (callback != null)
                        {
                            dele.Invoke(this.callback, tmp_bl.UserBoxCount + tmp_bl.FaxRxBoxCount, iDoneCnt);
                        }
                    }



                    break;

            }
            brl.RemoveInfo = new REMOVE_INFO[resultList.Count];
            brl.RemoveInfo = (REMOVE_INFO[])resultList.ToArray(typeof(REMOVE_INFO));
            return brl;
        }
    }

    //---------------------------------

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DocumentBoxControllerWC2 : Soap.SoapClientService
    {
        string tempPath;

        /// <remarks/>
        public DocumentBoxControllerWC2()
            : base("http://www.devicevendor.example")
        {
        }

        public DocumentBoxControllerWC2(string service)
            : base(service)
        {
        }

        //--アドレスを変更するメソッド
        public void SetServer(string service)
        {
            Url = service;
        }

        public bool setTempPath(string tempPath)
        {
            bool	result = false;
            this.tempPath = tempPath;
            return result;
        }


        public ValueObjects.UserListValue getUserList(string UserName, string UserPassword)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("getUserList");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);

            USER_INFO_LIST result = (USER_INFO_LIST)Invoke(sr, typeof(USER_INFO_LIST));
            return new ValueObjects.UserListValue(result);
        }
        public ValueObjects.BoxListValue getBoxList(string UserName, string UserPassword, BoxKindWithAll BoxKind)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("getBoxList");
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);

            BOX_INFO_LIST result = (BOX_INFO_LIST)Invoke(sr, typeof(BOX_INFO_LIST));
            return new ValueObjects.BoxListValue(result);
        }
        public ValueObjects.BoxValue getBoxAttribute(string UserName, string UserPassword, BoxKind BoxKind, string BoxNumber, string BoxPassword)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("getBoxAttribute");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("BoxNumber", BoxNumber);
            sr.addParam("BoxPassword", BoxPassword);

            BOX_INFO result = (BOX_INFO)Invoke(sr, typeof(BOX_INFO));
            return new ValueObjects.BoxValue(result);
        }

        public bool getBoxAttribute(string UserName, string UserPassword)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("getBoxAttribute");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);

            //--Necessary parameter.
            sr.addParam("BoxKind", "fax_polling_box");
            sr.addParam("BoxNumber", "0001");
            sr.addParam("BoxPassword", "");

            BOX_INFO result = (BOX_INFO)Invoke(sr, typeof(BOX_INFO));
            bool IsSendAutoDelete = false;
            if( ((ALL_TYPE_BOX_INFOBoxDetails)result.Item).SendAutoDeleteField == 0 )
            {
                IsSendAutoDelete = true;
            }
            return IsSendAutoDelete;
        }

        public ValueObjects.BoxValue createBox(string UserName, string UserPassword, BoxKind BoxKind, string BoxName, string BoxNameKana, string BoxNumber, string BoxOwnerID, BoxSecurity SecurityOption, string BoxPassword, int AutoDelete, int DiskQuota)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("createBox");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("BoxName", BoxName);
            sr.addParam("BoxNameKana", BoxNameKana);
            sr.addParam("BoxNumber", BoxNumber);
            sr.addParam("BoxOwnerID", BoxOwnerID);
            sr.addParam("SecurityOption", SecurityOption);
            sr.addParam("BoxPassword", BoxPassword);
            sr.addParam("AutoDelete", AutoDelete);
            sr.addParam("DiskQuota", DiskQuota);

            BOX_INFO result = (BOX_INFO)Invoke(sr, typeof(BOX_INFO));
            return new ValueObjects.BoxValue(result);
        }

        public BOX_FREE_MIN_NO getBoxMinNo(string UserName, string UserPassword, BoxKind BoxKind)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("getBoxMinNo");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("BoxKind", BoxKind);

            BOX_FREE_MIN_NO result = (BOX_FREE_MIN_NO)Invoke(sr, typeof(BOX_FREE_MIN_NO));
            return result;
        }

        public BOX_REMOVED_LIST removeBox(string UserName, string UserPassword, removeBoxList BoxList)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("removeBox");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("RemoveBoxList", BoxList);

            BOX_REMOVED_LIST result = (BOX_REMOVED_LIST)Invoke(sr, typeof(BOX_REMOVED_LIST));
            return result;
        }

        public ValueObjects.BoxValue modifyBox(string UserName, string UserPassword, BoxKind BoxKind, string OldBoxNumber, string OldBoxPassword, string BoxName, string BoxNameKana, string BoxNumber, string BoxOwnerID, BoxSecurity SecurityOption, string BoxPassword, ChangePasswordFlg ChangePassword, int AutoDelete, int DiskQuota)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("modifyBox");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("OldBoxNumber", OldBoxNumber);
            sr.addParam("OldBoxPassword", OldBoxPassword);
            sr.addParam("BoxName", BoxName);
            sr.addParam("BoxNameKana", BoxNameKana);
            sr.addParam("BoxNumber", BoxNumber);
            sr.addParam("BoxOwnerID", BoxOwnerID);
            sr.addParam("SecurityOption", SecurityOption);
            if (ChangePassword == ChangePasswordFlg.@false)
            {
                sr.addParam("BoxPassword", OldBoxPassword);
            }
            else
            {
                sr.addParam("BoxPassword", BoxPassword);
            }
            sr.addParam("ChangePassword", ChangePassword);
            sr.addParam("AutoDelete", AutoDelete);
            sr.addParam("DiskQuota", DiskQuota);

            BOX_INFO result = (BOX_INFO)Invoke(sr, typeof(BOX_INFO));
            return new ValueObjects.BoxValue(result);
        }

        public ALL_TYPE_BOX_INFOFaxSendBoxDetails getFaxPollingBoxAttribute(string UserName, string UserPassword)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("getBoxAttribute");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);

            //--Necessary parameter.
            sr.addParam("BoxKind", "fax_polling_box");
            sr.addParam("BoxNumber", "0001");
            sr.addParam("BoxPassword", "");

            BOX_FAX_POLLING_INFO result = (BOX_FAX_POLLING_INFO)Invoke(sr, typeof(BOX_FAX_POLLING_INFO));
            return result.Item;
        }

        public ValueObjects.BoxValue modifyFaxSendBox(string UserName, string UserPassword, BoxKind BoxKind, FaxSendBoxDocDeleteFlg SendAutoDelete)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("modifyFaxSendBox");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("SendAutoDelete", SendAutoDelete);

            BOX_INFO result = (BOX_INFO)Invoke(sr, typeof(BOX_INFO));
            return new ValueObjects.BoxValue(result);
        }

        public ValueObjects.DocumentListValue getDocList(string UserName, string UserPassword, BoxKind BoxKind, string BoxNumber, string BoxPassword)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("getDocList");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("BoxNumber", BoxNumber);
            sr.addParam("BoxPassword", BoxPassword);

            DOC_INFO_LIST result = (DOC_INFO_LIST)Invoke(sr, typeof(DOC_INFO_LIST));
            return new ValueObjects.DocumentListValue(result);
        }

        public ValueObjects.DocumentValue getDocAttribute(string UserName, string UserPassword, BoxKind BoxKind, string BoxNumber, string BoxPassword, string DocumentName)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("getDocAttribute");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("BoxNumber", BoxNumber);
            sr.addParam("BoxPassword", BoxPassword);
            sr.addParam("DocumentName", DocumentName);

            DOC_INFO result = (DOC_INFO)Invoke(sr, typeof(DOC_INFO));
            return new ValueObjects.DocumentValue(result);
        }

        public ValueObjects.DocumentValue modifyDocAttribute(string UserName, string UserPassword, BoxKind BoxKind, string BoxNumber, string BoxPassword, string OldDocumentName, string DocumentName)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("modifyDocAttribute");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("BoxNumber", BoxNumber);
            sr.addParam("BoxPassword", BoxPassword);
            sr.addParam("OldDocumentName", OldDocumentName);
            sr.addParam("DocumentName", DocumentName);

            DOC_INFO result = (DOC_INFO)Invoke(sr, typeof(DOC_INFO));
            return new ValueObjects.DocumentValue(result);
        }

        public DOWNLOAD_STATUS download(string UserName, string UserPassword, BoxKind BoxKind, string BoxNumber, string BoxPassword, DocumentFormat ImageType, string DocumentName, int PageNo)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("download");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("DownloadType", "download");
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("BoxNumber", BoxNumber);
            sr.addParam("BoxPassword", BoxPassword);
            sr.addParam("ImageType", ImageType);
            sr.addParam("DocumentName", DocumentName);
            sr.addParam("PageNo", PageNo);

            DOWNLOAD_STATUS result = (DOWNLOAD_STATUS)Invoke(sr, typeof(DOWNLOAD_STATUS));
            return result;
        }

        public DOWNLOAD_STATUS getDownloadStatus(string UserName, string UserPassword, int JobID)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("getDownloadStatus");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("JobID", JobID);

            DOWNLOAD_STATUS result = (DOWNLOAD_STATUS)Invoke(sr, typeof(DOWNLOAD_STATUS));
            return result;
        }

        public void finishDownload(string UserName, string UserPassword, int JobID, JobResult JobResult)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("finishDownload");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("JobID", JobID);
            sr.addParam("JobResult", JobResult);

            Invoke(sr, null);
        }

        public void copyDoc(string UserName, string UserPassword, BoxKind SrcBoxKind, string SrcBoxNumber, string SrcBoxPassword, string DstBoxNumber, string DstBoxPassword, bool OverWriteFlg, string SrcDocumentName, string DstDocumentName)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("copyDoc");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("SrcBoxKind", SrcBoxKind);
            sr.addParam("SrcBoxNumber", SrcBoxNumber);
            sr.addParam("SrcBoxPassword", SrcBoxPassword);
            sr.addParam("DstBoxNumber", DstBoxNumber);
            sr.addParam("DstBoxPassword", DstBoxPassword);
            sr.addParam("OverWriteFlg", OverWriteFlg);
            sr.addParam("SrcDocumentName", SrcDocumentName);
            sr.addParam("DstDocumentName", DstDocumentName);

            Invoke(sr, null);
        }

        public void moveDoc(string UserName, string UserPassword, BoxKind SrcBoxKind, string SrcBoxNumber, string SrcBoxPassword, string DstBoxNumber, string DstBoxPassword, bool OverWriteFlg, string SrcDocumentName, string DstDocumentName)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("moveDoc");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("SrcBoxKind", SrcBoxKind);
            sr.addParam("SrcBoxNumber", SrcBoxNumber);
            sr.addParam("SrcBoxPassword", SrcBoxPassword);
            sr.addParam("DstBoxNumber", DstBoxNumber);
            sr.addParam("DstBoxPassword", DstBoxPassword);
            sr.addParam("OverWriteFlg", OverWriteFlg);
            sr.addParam("SrcDocumentName", SrcDocumentName);
            sr.addParam("DstDocumentName", DstDocumentName);

            Invoke(sr, null);
        }

        public DOC_REMOVE removeDoc(string UserName, string UserPassword, BoxKind BoxKind, string BoxNumber, string BoxPassword, RemoveDocList DocNameList)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("m", "removeDoc");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("BoxNumber", BoxNumber);
            sr.addParam("BoxPassword", BoxPassword);
            sr.addParam("RemoveDocList", DocNameList);

            DOC_REMOVE result = (DOC_REMOVE)Invoke(sr, typeof(DOC_REMOVE));
            return result;
        }

        public DOC_REMOVE removeDocAll(string UserName, string UserPassword, BoxKind BoxKind, string BoxNumber, string BoxPassword)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("removeDocAll");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("BoxNumber", BoxNumber);
            sr.addParam("BoxPassword", BoxPassword);

            DOC_REMOVE result = (DOC_REMOVE)Invoke(sr, typeof(DOC_REMOVE));
            return result;
        }

        public ValueObjects.ThumbnailValue getThumbnail(string UserName, string UserPassword, BoxKind BoxKind, string BoxNumber, string BoxPassword, string DocumentName)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("getThumbnail");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("BoxNumber", BoxNumber);
            sr.addParam("BoxPassword", BoxPassword);
            sr.addParam("DocumentName", DocumentName);

            THUMBNAIL result = (THUMBNAIL)Invoke(sr, typeof(THUMBNAIL));


            string	FilePath = tempPath + DocumentName + ".png";
            string	BaseDir  = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(tempPath + "_"));
            if (!string.Equals(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(FilePath)), BaseDir, StringComparison.Ordinal))
            {
                throw new ArgumentException("Invalid document name.", "DocumentName");
            }
            byte[]	Image	 = Convert.FromBase64String(result.Image.ImageData);
            System.IO.FileStream fs = new System.IO.FileStream(FilePath,System.IO.FileMode.Create,System.IO.FileAccess.Write);
            fs.Write(Image,0,Image.Length);
            fs.Dispose();

            return new ValueObjects.ThumbnailValue(DocumentName, FilePath);
        }

        // The file is still not downloaded automatically!!
        public DOWNLOAD_STATUS preview(string UserName, string UserPassword, BoxKind BoxKind, string BoxNumber, string BoxPassword, string DocumentName, int PageNo)
        {
            Soap.SoapRequest sr = new Soap.SoapRequest("download");
            sr.addParam("UserName", UserName);
            sr.addParam("UserPassword", UserPassword);
            sr.addParam("DownloadType", "preview");
            sr.addParam("BoxKind", BoxKind);
            sr.addParam("BoxNumber", BoxNumber);
            sr.addParam("BoxPassword", BoxPassword);
            sr.addParam("ImageType", DocumentFormat.TIFF);// format is not important in the preview!!
            sr.addParam("DocumentName", DocumentName);
            sr.addParam("PageNo", PageNo);

            DOWNLOAD_STATUS result = (DOWNLOAD_STATUS)Invoke(sr, typeof(DOWNLOAD_STATUS));
            return result;
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// エラーコードから RESULT_CODE_TYPE に変換する。
        /// </summary>
        /// <param name="error_code"></param>
		/// <returns></returns>
		public RESULT_CODE_TYPE get_result_code(int error_code)
        {
            RESULT_CODE_TYPE result_code = RESULT_CODE_TYPE.SUCCESS;

            switch (error_code)
            {
                case 0:
                    result_code = RESULT_CODE_TYPE.SUCCESS;
                    break;
                case 6:
                case 7:
                    result_code = RESULT_CODE_TYPE.INVALID_USERID_ERROR;
                    break;
                case 8:
                    result_code = RESULT_CODE_TYPE.INVALID_PASSWORD_ERROR;
                    break;
                case 15:
                    result_code = RESULT_CODE_TYPE.INTERNAL_ERROR;
                    break;
                case 16:
                    result_code = RESULT_CODE_TYPE.MAXIMUM_BOX_ERROR;
                    break;
                case 17:
                    result_code = RESULT_CODE_TYPE.OVERLAPED_ID_ERROR;
                    break;
                case 36:
                    result_code = RESULT_CODE_TYPE.REMAINING_DOCUMENT_ERROR;
                    break;
                case 51:
                    result_code = RESULT_CODE_TYPE.OVER_WRITE_ERROR;
                    break;
                default:
                    result_code = RESULT_CODE_TYPE.ACCESS_ERROR;
                    break;
            }

            return result_code;
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://cydalio.co.jp/ns/falcon3/")]
    public class USER_INFO_LIST
    {

        private int fieldUserCount;

        private bool fieldUserCountSpecified;

        private USER_INFO[] fieldUserInfo;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int UserCount
        {
            get
            {
                return this.fieldUserCount;
            }
            set
            {
                this.fieldUserCount = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserCountSpecified
        {
            get
            {
                return this.fieldUserCountSpecified;
            }
            set
            {
                this.fieldUserCountSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UserInfo", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public USER_INFO[] UserInfo
        {
            get
            {
                return this.fieldUserInfo;
            }
            set
            {
                this.fieldUserInfo = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://cydalio.co.jp/ns/falcon3/")]
    public class USER_INFO
    {

        private string fieldUserID;

        private string fieldUserLoginName;

        private string fieldUserName;

        private string fieldUserNameKana;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UserID
        {
            get
            {
                return this.fieldUserID;
            }
            set
            {
                this.fieldUserID = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UserLoginName
        {
            get
            {
                return this.fieldUserLoginName;
            }
            set
            {
                this.fieldUserLoginName = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UserName
        {
            get
            {
                return this.fieldUserName;
            }
            set
            {
                this.fieldUserName = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UserNameKana
        {
            get
            {
                return this.fieldUserNameKana;
            }
            set
            {
                this.fieldUserNameKana = value;
            }
        }
    }
}
