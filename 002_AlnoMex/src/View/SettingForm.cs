/*
 * Settings dialog that shows and edits the values held in app.setting. On Load it puts localized
 * text from app.dicString on the controls, fills the camera and microphone lists from the device
 * names held by App, and shows the stored values. Every input control is wired to ControlChanged,
 * which enables the Apply button, so Apply's state means there are unsaved changes. Save writes
 * the control values back to app.setting, copies the chosen avatar into the application folder,
 * and then asks the owner Main form and the MainControl instance to save.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using Helper;
using AlnoMex.Domain;
using AlnoMex.Controls;
using DevComponents.DotNetBar;

namespace AlnoMex.View
{
    public partial class SettingForm : OfficeForm
    {
        App app = App.instance;

        log4net.ILog log;
        public SettingForm()
        {
            InitializeComponent();

            log = log4net.LogManager.GetLogger(this.GetType());
        }
        private MainControl mainControl;
        /// <summary>
        /// Setting control values here raises ControlChanged and enables Apply; disabling Apply at
        /// the end of the try block clears that, so it must remain the last step.
        /// </summary>
        private void SettingForm_Load(object sender, EventArgs e)
        {
            try
            {
                mainControl = InstanceBase.GetInstance("MainControl") as MainControl;
                this.Text = app.dicString["SettingFormName"];
                this.btnCancel.Text = app.dicString["SFbtnCancel"];
                this.btnSave.Text = app.dicString["SFbtnSave"];
                this.btnSumbit.Text = app.dicString["SFbtnSumbit"];
                this.lblCamear.Text = app.dicString["SFlblCamear"];
                this.lblCoueseSavePath.Text = app.dicString["SFlblCoueseSavePath"];
                this.lblImage.Text = app.dicString["SFlblImage"];
                this.lblMic.Text = app.dicString["SFlblMic"];
                this.lblQuality.Text = app.dicString["SFlblQuality"];
                this.lblResolution.Text = app.dicString["SFlblResolution"];
                this.lblScreenFPS.Text = app.dicString["SFlblScreenFPS"];
                this.lblTipCQ.Text = app.dicString["SFlblTipQuality"];
                this.lblTipFps.Text = app.dicString["SFlblTipFPS"];
                this.txtPath.Text = app.setting.CoursePath;

                this.numFps.Value = app.setting.ScreenCaptureFps;
                this.numQuality.Value = app.setting.CameraQuality;
                this.txtImageUrl.Text = app.setting.UserImagePath;
                // CameraResolution is an index into the fixed list 240, 360, 480, 720, 1080, so 2
                // selects "480". A value outside 0–4 throws and lands in the catch block.
                this.cbbWH.SelectedIndex = app.setting.CameraResolution;
                string[] videoDevices = app.carmerNames;
                string[] micDevices = app.micNames;
                // Index 0 is a placeholder for using the avatar instead of a camera, so camera
                // devices start at index 1.
                this.cbbVideo.Items.Add("使用头像");

                if (videoDevices != null)
                {
                    foreach (string v in videoDevices)
                    {
                        this.cbbVideo.Items.Add(v);
                    }
                }
                // Stored camera indexes are shifted by one to skip the placeholder. For example,
                // CameraName 1 with two cameras gives 2 < 3 and selects index 2. CameraName -1 or
                // a camera that is no longer present selects the placeholder.
                if (app.setting.CameraName + 1 < this.cbbVideo.Items.Count&& app.setting.CameraName>=0)
                    this.cbbVideo.SelectedIndex = app.setting.CameraName+1;
                else this.cbbVideo.SelectedIndex = 0;

                // With no microphone list the combo is disabled, and Save reads that as "no
                // microphone" and stores -1.
                if (micDevices == null)
                {
                    this.cbbMic.Items.Add("没有麦克风");
                    this.cbbMic.Enabled = false;

                }
                else
                {
                    foreach (string v in micDevices)
                    {
                        this.cbbMic.Items.Add(v);

                    }

                }
                // A negative or out-of-range MicName falls back to the first item; the list holds at
                // least one item, either devices or the placeholder entry.
                if (app.setting.MicName < this.cbbMic.Items.Count && app.setting.MicName >= 0)
                    this.cbbMic.SelectedIndex = app.setting.MicName;
                else if (this.cbbMic.Items.Count > 0) this.cbbMic.SelectedIndex = 0;
                this.btnSumbit.Enabled = false;


            }
            catch (Exception ex)
            {
                log.Error("Settings_Load" + ex.Message);
                MessageBox.Show("加载设置失败，请重试");
            }

        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Saves only when Apply is enabled, meaning a change has not yet been saved; the form
            // then closes even if Save failed.
            if (this.btnSumbit.Enabled == true)
            {
                Save();
            }
            this.Close();

        }

        private void btnSumbit_Click(object sender, EventArgs e)
        {
            // Disabled before saving so that a second click does nothing; the catch block in Save
            // enables it again if saving fails.
            this.btnSumbit.Enabled = false;
            Save();
        }

        private void btnChooseImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "图片|*.jpg;*.jpeg;*.png";
            openDialog.FileName = txtImageUrl.Text;
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                if (openDialog.FileName != txtImageUrl.Text)
                {


                    FileInfo f = new FileInfo(openDialog.FileName);

                    long name = f.Length;

                    // 2097152 bytes is 2 × 1024 × 1024, the 2 MB avatar size limit. A file that is
                    // too large leaves the current path unchanged.
                    if (name > 2097152)
                    {
                        MessageBox.Show("头像大小不能大于2M");
                    }
                    else
                    {
                        txtImageUrl.Text = openDialog.FileName;
                    }

                }
            }
            openDialog.Dispose();


        }

        private void btnChoose_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog openDialog = new FolderBrowserDialog();
            openDialog.SelectedPath = txtPath.Text;
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                txtPath.Text = openDialog.SelectedPath;

            }
            openDialog.Dispose();
        }


        /// <summary>
        /// Shared handler for the text, selection and value change events of every input control.
        /// </summary>
        private void ControlChanged(object sender, EventArgs e)
        {
            this.btnSumbit.Enabled = true;

        }
        private void Save()
        {
            try
            {
                app.setting.CoursePath = txtPath.Text;
                app.setting.CameraQuality = Convert.ToInt32(this.numQuality.Value);
                app.setting.ScreenCaptureFps = Convert.ToInt32(this.numFps.Value);
                app.setting.UserImagePath = this.txtImageUrl.Text;
                app.setting.CameraResolution = Convert.ToInt32(this.cbbWH.SelectedIndex);
                if (this.cbbMic.Enabled)
                {
                    app.setting.MicName = this.cbbMic.SelectedIndex;

                }
                else
                {
                    app.setting.MicName = -1;

                }
                // Reverses the one-position shift made in Load, so the placeholder is saved as -1.
                app.setting.CameraName = this.cbbVideo.SelectedIndex - 1;

                // The avatar is copied, overwriting any existing file, to the path named by the
                // HeadImage app setting, unless it was already chosen from that path. A missing
                // source file throws and is handled in the catch block.
                if (app.setting.UserImagePath != AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings["HeadImage"])
                {
                    File.Copy(app.setting.UserImagePath, AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings[@"HeadImage"], true);
                }
                // Requires the form to have been shown with a Main owner. Any other owner makes
                // the cast throw, which is logged as a failed save.
                Main main = (Main)this.Owner;
                main.SaveSetting();
                mainControl.saveSetting();
            }
            catch (Exception ex)
            {
                log.Error("Save" + ex.Message);
                // The form stays marked as changed, so OK saves again.
                this.btnSumbit.Enabled = true;
                MessageBox.Show("保存失败");
            }

        }
    }
}
