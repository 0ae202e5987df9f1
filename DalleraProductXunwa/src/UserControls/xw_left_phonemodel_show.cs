/*
 * Shows the connected phone's picture, filling the control. On load, it looks for a cached image
 * in a per-user folder named after the phone model. If none is cached and the phone's image URL
 * passes CheckResIsLive, it shows the image from that URL and starts a download to the cache path.
 * If there is no phone, no URL or an exception, the picture box is left unchanged.
 */
using System;
using System.Windows.Forms;
using Dallera.Product.Xunwa.Plugin.Core.PhoneInformation;
using Dallera.Product.Xunwa.Plugin.Core.HttpGet;
using Dallera.Product.Xunwa.Plugin.Core;

namespace Dallera.Product.Xunwa.UserControls
{
    public partial class xw_left_phonemodel_show : UserControl
    {
        public xw_left_phonemodel_show()
        {
            InitializeComponent();
        }
        public HttpDownloadFile DownloadFile = new HttpDownloadFile();
 
        public String ImgDownLoadPath
        {
            get
            {
                // The path ends in a backslash, so the model name can be appended directly.
                return Const.PersonalFloderPath + "\\ValraLio\\img\\";
            }
        }
 
        private void xw_left_phonemodel_show_Load(object sender, EventArgs e)
        {
            SetImg();
        }




        private void SetImg()
        {
            //检测当前手机是否存在
            if (SystemConnectedPhones.Current == null)
            {
                return;
            }
            // For model X1, this becomes ImgDownLoadPath + "X1\phonepic.png", the same file that
            // the download below targets.
            string fileName = ImgDownLoadPath + SystemConnectedPhones.Current.PhoneModel + "\\phonepic.png";
            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    SetPhoneImg(fileName, true);
                }
                else
                {
                    //从服务器下载图片
                    if (SystemConnectedPhones.Current.ImageUrl != null
                        && HttpGetResult.CheckResIsLive(SystemConnectedPhones.Current.ImageUrl))
                    {
                        // The picture loads from the URL now, while the copy to fileName is handed
                        // to DownloadFileAsync, so a later load can find the cached file.
                        SetPhoneImg(SystemConnectedPhones.Current.ImageUrl, true);
                        this.DownloadFile.DownloadFileAsync(SystemConnectedPhones.Current.ImageUrl, fileName);
                    }
                    else
                    {
                        //服务器上没有该机型图片处理
                        SetPhoneImg(string.Empty, false);
                    }
                }
            }
            catch
            {
                SetPhoneImg(string.Empty, false);
            }
        }

        /// <summary>
        /// When isSupportPhone is false, nothing happens. LoadAsync returns before the image
        /// arrives.
        /// </summary>
        private void SetPhoneImg(string imgUrl, bool isSupportPhone)
        {
            if (isSupportPhone)
            {
                this.picbox_phone_img.LoadAsync(imgUrl);
            }
        }
     
    }
}
