/*
 * Runs a three-step wizard for adding or editing a bank card terminal. The first tab picks a bank,
 * the second hosts that bank's settings control, and the third sends a test amount through the
 * terminal. A bank choice or a saved terminal id becomes a PosData record and a handler from
 * PosHandlerFactory; the handler's control is placed in the settings panel and given that record.
 * The user cannot change tabs by clicking them; only the wizard buttons and the Open methods move
 * between tabs. Saving is done by the settings control, and SettingsUpdated is raised after each
 * save and on finish.
 */
using PelraVik.Controls;
using PelraVik.Handlers;
using PelraVik.Model;
using PelraVik.Properties;
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelraVik
{
    public class AvailableForms : Form
    {
        /// <summary>
        /// Bank whose handler the test step builds; it is set whenever a bank is opened by button,
        /// by name or by saved id.
        /// </summary>
        private BankType selectedBank;
        /// <summary>
        /// Settings control of the current bank when it implements IPosSettingHandler; it validates
        /// and saves the fields, so step 2 cannot advance while this is null.
        /// </summary>
        private IPosSettingHandler _currentSettingHandler;
        /// <summary>
        /// Handler built for the settings view; its display name and bank type are used when step 2
        /// saves.
        /// </summary>
        private IPosHandler _posHandler;
        /// <summary>
        /// Loaded once in the constructor; OpenPosById searches its Data list.
        /// </summary>
        private Setting appSetting;
        public event Action SettingsUpdated;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private FlowLayoutPanel flowLayoutPanel1;
        private PosButton posButton2;
        private PosButton posButton6;
        private PosButton posButton1;
        private PosButton posButton3;
        private PosButton posButton4;
        private PosButton posButton5;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Button nextBtn;
        private Button exitBtn;
        private Button previousBtn;
        private Button testBtn;
        private TextBox transactionId;
        private TextBox amount;
        private Label label2;
        private Label label1;
        private Label posTitleTab3;
        private PictureBox posPictureBoxTab3;
        private Label label4;
        /// <summary>
        /// One-shot permit for the next tab switch: tabControl1_Selecting lets a switch through
        /// only while this is true and then clears it, so code must set it right before assigning
        /// SelectedTab.
        /// </summary>
        private bool tabChangeFlag = false;
        private Button finishBtn;
        /// <summary>
        /// Wizard step, 1 to 3, matching tabPage1 to tabPage3; next and previous branch on this
        /// rather than on the tab control's own index.
        /// </summary>
        private int selectedTabIndex = 1;
        /// <summary>
        /// Terminal record being set up; it is replaced on each bank pick or id open and handed to
        /// both the settings control and the test handler.
        /// </summary>
        private PosData posData = new PosData();
        private PosButton posButton7;
        private PosButton posButton8;
        private Panel panelSettings;
        private Label label3;
        private Label label5;
        private System.ComponentModel.IContainer components = null;

        public AvailableForms()
        {
            InitializeComponent();
            appSetting = Setting.Load();
            // Finish, next and previous start disabled until a bank is opened, and transactionId
            // is only filled by a successful test.
            finishBtn.Enabled = false;
            nextBtn.Enabled = false;
            transactionId.Enabled = false;
            previousBtn.Enabled = false;

        }

        /// <summary>
        /// Cancels every tab change unless the flag was set first, which blocks clicks on the tabs;
        /// the flag is cleared on every attempt, whether or not the change was allowed.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (!tabChangeFlag)
                e.Cancel = true;
            tabChangeFlag = false;
        }

        private void posButton2_Click(object sender, EventArgs e) => OpenSettings(BankType.Mellat);
        private void posButton6_Click(object sender, EventArgs e) => OpenSettings(BankType.Parsian);
        private void posButton1_Click(object sender, EventArgs e) => OpenSettings(BankType.Tejarat);
        private void posButton3_Click(object sender, EventArgs e) => OpenSettings(BankType.Saderat);
        private void posButton4_Click(object sender, EventArgs e) => OpenSettings(BankType.EghtesadNovin);
        private void posButton5_Click(object sender, EventArgs e) => OpenSettings(BankType.Pasargad);
        private void posButton7_Click(object sender, EventArgs e) => OpenSettings(BankType.Sepah);
        private void posButton8_Click(object sender, EventArgs e) => OpenSettings(BankType.Saman);

        /// <summary>
        /// Starts a new terminal with a fresh Guid and the enum name as Name, e.g. BankType.Saman
        /// gives Name "Saman", which ShowSettingFields lower-cases to load the "saman" image
        /// resource.
        /// </summary>
        private void OpenSettings(BankType bankType)
        {
            selectedBank = bankType;
            posData = new PosData
            {
                Id = Guid.NewGuid(),
                Name = bankType.ToString(),
                BankType = bankType
            };
            // Must be set before SelectedTab changes, or the Selecting handler cancels the switch
            // to step 2.
            tabChangeFlag = true;
            tabControl1.SelectedTab = tabPage2;
            ShowSettingFields(bankType);
            tabChangeFlag = false;
            selectedTabIndex = 2;
            nextBtn.Enabled = true;
            previousBtn.Enabled = true;
        }

        /// <summary>
        /// Copies a saved record into a separate object so the wizard edits the copy; BankType and
        /// DisplayName are not copied here, and ShowSettingFields sets both right after.
        /// </summary>
        private PosData ClonePosData(PosData source)
        {
            return new PosData
            {
                Id = source.Id,
                Name = source.Name,
                IP = source.IP,
                Port = source.Port,
                SerialNumber = source.SerialNumber,
                AcceptorId = source.AcceptorId,
                TerminalId = source.TerminalId,
                IsVerified = source.IsVerified
            };
        }

        /// <summary>
        /// Replaces the panel's content with the control of a newly built handler. Only a control
        /// that implements IPosSettingHandler receives the image, bank type, display name and
        /// record it uses to fill its fields.
        /// </summary>
        private void ShowSettingFields(BankType bankType)
        {
            // Clear only removes the previous settings control, so it is disposed first.
            foreach (var oldControl in panelSettings.Controls.Cast<Control>().ToList()) oldControl.Dispose();
            panelSettings.Controls.Clear();

            _posHandler = PosHandlerFactory.Build(bankType);
            Control settingControl = _posHandler.GetSettingControl();

            settingControl.Dock = DockStyle.Fill;
            settingControl.Margin = Padding.Empty;

            panelSettings.Controls.Add(settingControl);

            if (settingControl is IPosSettingHandler handler)
            {
                _currentSettingHandler = handler;
                handler.SetImage((Image)Resources.ResourceManager.GetObject(posData.Name.ToLower()));
                posData.BankType = bankType;
                posData.DisplayName = _posHandler.GetDisplayName();

                handler.SetSetting(posData);
            }

        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            if (selectedTabIndex == 1)
            {
                finishBtn.Visible = false;
                nextBtn.Visible = true;
                selectedTabIndex++;
                tabControl1.SelectedTab = tabPage2;
            }
            else if (selectedTabIndex == 2)
            {
                // Step 2 needs a settings control; without one the button does nothing.
                if (_currentSettingHandler == null) return;

                if (!_currentSettingHandler.ValidateSetting())
                {
                    MessageBox.Show("لطفا فیلد ها را کامل کنید", "اخطار", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    return;
                }

                // Saves with the record's current IsVerified, which is false for a new terminal,
                // so the terminal is stored before it is tested.
                _currentSettingHandler?.SaveSetting(_posHandler.GetDisplayName(), posData.IsVerified, _posHandler.GetBankType());

                SettingsUpdated?.Invoke();

                tabChangeFlag = true;
                selectedTabIndex++;
                tabControl1.SelectedTab = tabPage3;
                // Finish is shown where next was, since both buttons share a location, but it
                // stays disabled until a successful test enables it.
                nextBtn.Enabled = false;
                previousBtn.Enabled = true;
                posPictureBoxTab3.Image = (Image)Resources.ResourceManager.GetObject(posData.Name.ToLower());
                posTitleTab3.Text = "دستگاه کارت خوان " + _posHandler.GetDisplayName();
                finishBtn.Visible = true;
                nextBtn.Visible = false;


            }



        }
        /// <summary>
        /// Going back to step 1 disables next and previous, because a bank must be picked again to
        /// continue.
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            if (selectedTabIndex == 2)
            {
                tabChangeFlag = true;
                selectedTabIndex--;
                tabControl1.SelectedTab = tabPage1;
                nextBtn.Enabled = false;
                previousBtn.Enabled = false;
                finishBtn.Visible = false;
                nextBtn.Visible = true;

            }
            else if (selectedTabIndex == 3)
            {
                tabChangeFlag = true;
                selectedTabIndex--;
                tabControl1.SelectedTab = tabPage2;
                nextBtn.Enabled = true;
                finishBtn.Visible = false;
                nextBtn.Visible = true;

            }
        }
        private void exitBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Marks the in-memory record verified, raises SettingsUpdated and closes; this button is
        /// enabled only after a test sale has succeeded.
        /// </summary>
        private void finishBtn_Click(object sender, EventArgs e)
        {
            posData.IsVerified = true;
            SettingsUpdated?.Invoke();
            Close();
        }

        /// <summary>
        /// Enum.TryParse is case-sensitive here, so "Mellat" opens the Mellat settings while
        /// "mellat" or an unknown name leaves the wizard unchanged.
        /// </summary>
        public void OpenPosByName(string posName)
        {
            if (!Enum.TryParse<BankType>(posName, out var bankType))
                return;

            OpenSettings(bankType);
        }
        /// <summary>
        /// Opens a saved terminal at step 2 with its Id and values kept; an id not found in
        /// appSetting.Data does nothing.
        /// </summary>
        public void OpenPosById(Guid posId)
        {
            var target = appSetting.Data.FirstOrDefault(x => x.Id == posId);
            if (target == null)
                return;

            selectedBank = target.BankType;
            posData = ClonePosData(target);
            tabChangeFlag = true;
            tabControl1.SelectedTab = tabPage2;
            ShowSettingFields(target.BankType);
            tabChangeFlag = false;
            selectedTabIndex = 2;
            nextBtn.Enabled = true;
            previousBtn.Enabled = true;
        }

        private void previousBtn2_Click(object sender, EventArgs e)
        {
            tabChangeFlag = true;
            tabControl1.SelectedTab = tabPage2;
        }

        private void testBtn_Click(object sender, EventArgs e)
        {
            // Amount must parse as a decimal in the current culture; the default "10000" passes,
            // while "" or "abc" shows a warning and sends nothing.
            if (amount.Text == "" || !decimal.TryParse(amount.Text, out var amountValue))
            {
                MessageBox.Show("لطفا فیلد ها را کامل کنید", "اخطار", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                return;
            }

            // The test button stays disabled until a success or failure callback turns it back on.
            testBtn.Enabled = false;
            // A fresh handler, separate from _posHandler, set up with the current record.
            var posHandler = PosHandlerFactory.Build(selectedBank);
            posHandler.Setup(posData);
            testBtn.Enabled = false;
            // UI updates run only inside the InvokeRequired branch, marshalled to the form's
            // thread. On success the returned string is shown as the transaction id, finish is
            // enabled, and the terminal is saved as verified.
            posHandler.OnSuccess(
                str =>
                {
                    if (InvokeRequired)
                    {
                        Invoke(new Action(() =>
                    {
                        testBtn.Enabled = true;
                        transactionId.Text = str;
                        finishBtn.Enabled = true;

                        _currentSettingHandler?.SaveSetting(posHandler.GetDisplayName(), true, posHandler.GetBankType());
                        SettingsUpdated?.Invoke();
                    }));
                    }
                    return 0;
                }
                );
            // On failure test is re-enabled, finish is disabled, the terminal is saved with verified
            // set to false, and the returned text is shown in a message box.
            posHandler.OnFailure(
                str =>
                {
                    if (InvokeRequired)
                    {
                        Invoke(new Action(() =>
                        {
                            finishBtn.Enabled = false;
                            testBtn.Enabled = true;
                            _currentSettingHandler?.SaveSetting(posHandler.GetDisplayName(), false, posHandler.GetBankType());
                            SettingsUpdated?.Invoke();
                            MessageBox.Show(str, "اخطار", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                        }));
                    }
                    return 0;
                }
                );
            // Sent only now: a quick reply calls one of the two callbacks at once.
            posHandler.Send(amountValue);
            return;

        }



        /// <summary>
        /// Sets the window icon from resources when the form loads.
        /// </summary>
        private void AvailableForms_Load(object sender, EventArgs e)
        {
            Icon = Resources._4_white;
        }
        /// <summary>
        /// Disposes designer components together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the bank button grid, the settings panel and the test page, with amount preset to
        /// "10000"; finishBtn starts hidden at the same point as nextBtn, so the two swap by
        /// visibility.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AvailableForms));
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            posButton2 = new Controls.PosButton();
            posButton6 = new Controls.PosButton();
            posButton1 = new Controls.PosButton();
            posButton3 = new Controls.PosButton();
            posButton4 = new Controls.PosButton();
            posButton7 = new Controls.PosButton();
            posButton8 = new Controls.PosButton();
            posButton5 = new Controls.PosButton();
            label3 = new System.Windows.Forms.Label();
            tabPage2 = new System.Windows.Forms.TabPage();
            panelSettings = new System.Windows.Forms.Panel();
            tabPage3 = new System.Windows.Forms.TabPage();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            posTitleTab3 = new System.Windows.Forms.Label();
            posPictureBoxTab3 = new System.Windows.Forms.PictureBox();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            testBtn = new System.Windows.Forms.Button();
            transactionId = new System.Windows.Forms.TextBox();
            amount = new System.Windows.Forms.TextBox();
            exitBtn = new System.Windows.Forms.Button();
            previousBtn = new System.Windows.Forms.Button();
            nextBtn = new System.Windows.Forms.Button();
            finishBtn = new System.Windows.Forms.Button();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            tabPage2.SuspendLayout();
            tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(posPictureBoxTab3)).BeginInit();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tabControl1.Location = new System.Drawing.Point(12, 12);
            tabControl1.Name = "tabControl1";
            tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            tabControl1.RightToLeftLayout = true;
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(1065, 582);
            tabControl1.TabIndex = 0;
            tabControl1.Selecting += tabControl1_Selecting;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(flowLayoutPanel1);
            tabPage1.Controls.Add(label3);
            tabPage1.Location = new System.Drawing.Point(4, 29);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(1057, 549);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "انتخاب نوع POS برای اتصال";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(posButton2);
            flowLayoutPanel1.Controls.Add(posButton6);
            flowLayoutPanel1.Controls.Add(posButton1);
            flowLayoutPanel1.Controls.Add(posButton3);
            flowLayoutPanel1.Controls.Add(posButton4);
            flowLayoutPanel1.Controls.Add(posButton7);
            flowLayoutPanel1.Controls.Add(posButton8);
            flowLayoutPanel1.Controls.Add(posButton5);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel1.Location = new System.Drawing.Point(3, 38);
            flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(1051, 508);
            flowLayoutPanel1.TabIndex = 25;
            // 
            // posButton2
            // 
            posButton2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            posButton2.ForeColor = System.Drawing.SystemColors.WindowText;
            posButton2.Image = Resources.mellat;
            posButton2.Location = new System.Drawing.Point(813, 13);
            posButton2.Margin = new System.Windows.Forms.Padding(12, 13, 12, 13);
            posButton2.Name = "posButton2";
            posButton2.Size = new System.Drawing.Size(226, 212);
            posButton2.TabIndex = 0;
            posButton2.Title = "بانک ملت (Pax Q80)";
            posButton2.UseVisualStyleBackColor = true;
            posButton2.Click += posButton2_Click;
            // 
            // posButton6
            // 
            posButton6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            posButton6.ForeColor = System.Drawing.SystemColors.WindowText;
            posButton6.Image = Resources.parsian;
            posButton6.Location = new System.Drawing.Point(563, 13);
            posButton6.Margin = new System.Windows.Forms.Padding(12, 13, 12, 13);
            posButton6.Name = "posButton6";
            posButton6.Size = new System.Drawing.Size(226, 212);
            posButton6.TabIndex = 4;
            posButton6.Title = "پارسیان (Bitel IC3600)";
            posButton6.UseVisualStyleBackColor = true;
            posButton6.Click += posButton6_Click;
            // 
            // posButton1
            // 
            posButton1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            posButton1.ForeColor = System.Drawing.SystemColors.WindowText;
            posButton1.Image = Resources.mellat;
            posButton1.Location = new System.Drawing.Point(313, 13);
            posButton1.Margin = new System.Windows.Forms.Padding(12, 13, 12, 13);
            posButton1.Name = "posButton1";
            posButton1.Size = new System.Drawing.Size(226, 212);
            posButton1.TabIndex = 5;
            posButton1.Title = "تجارت (Pax Q80)";

            posButton1.UseVisualStyleBackColor = true;
            posButton1.Click += posButton1_Click;
            // 
            // posButton3
            // 
            posButton3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            posButton3.ForeColor = System.Drawing.SystemColors.WindowText;
            posButton3.Image = Resources.saderat;
            posButton3.Location = new System.Drawing.Point(63, 13);
            posButton3.Margin = new System.Windows.Forms.Padding(12, 13, 12, 13);
            posButton3.Name = "posButton3";
            posButton3.Size = new System.Drawing.Size(226, 212);
            posButton3.TabIndex = 6;
            posButton3.Title = "صادرات (Pax S800)";

            posButton3.UseVisualStyleBackColor = true;
            posButton3.Click += posButton3_Click;
            // 
            // posButton4
            // 
            posButton4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            posButton4.ForeColor = System.Drawing.SystemColors.WindowText;
            posButton4.Image = Resources.eghtesadnovin;
            posButton4.Location = new System.Drawing.Point(813, 251);
            posButton4.Margin = new System.Windows.Forms.Padding(12, 13, 12, 13);
            posButton4.Name = "posButton4";
            posButton4.Size = new System.Drawing.Size(226, 212);
            posButton4.TabIndex = 7;
            posButton4.Title = "اقتصاد نوین (Pax S80 Plus)";

            posButton4.UseVisualStyleBackColor = true;
            posButton4.Click += posButton4_Click;
            // 
            // posButton7
            // 
            posButton7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            posButton7.ForeColor = System.Drawing.SystemColors.WindowText;
            posButton7.Image = Resources.sepah;
            posButton7.Location = new System.Drawing.Point(563, 251);
            posButton7.Margin = new System.Windows.Forms.Padding(12, 13, 12, 13);
            posButton7.Name = "posButton7";
            posButton7.Size = new System.Drawing.Size(226, 212);
            posButton7.TabIndex = 9;
            posButton7.Title = "سپه (Pax S800)";
            posButton7.UseVisualStyleBackColor = true;
            posButton7.Click += posButton7_Click;
            // 
            // posButton8
            // 
            posButton8.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            posButton8.ForeColor = System.Drawing.SystemColors.WindowText;
            posButton8.Image = Resources.saman;
            posButton8.Location = new System.Drawing.Point(313, 251);
            posButton8.Margin = new System.Windows.Forms.Padding(12, 13, 12, 13);
            posButton8.Name = "posButton8";
            posButton8.Size = new System.Drawing.Size(226, 212);
            posButton8.TabIndex = 10;
            posButton8.Title = "سامان (Pax S800)";
            posButton8.UseVisualStyleBackColor = true;
            posButton8.Click += posButton8_Click;
            // 
            // posButton5
            // 
            posButton5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            posButton5.ForeColor = System.Drawing.SystemColors.WindowText;
            posButton5.Image = Resources.pasargad;
            posButton5.Location = new System.Drawing.Point(63, 251);
            posButton5.Margin = new System.Windows.Forms.Padding(12, 13, 12, 13);
            posButton5.Name = "posButton5";
            posButton5.Size = new System.Drawing.Size(226, 212);
            posButton5.TabIndex = 8;
            posButton5.Title = "پاسارگاد";
            posButton5.UseVisualStyleBackColor = true;
            posButton5.Click += posButton5_Click;
            // 
            // label3
            // 
            label3.Dock = System.Windows.Forms.DockStyle.Top;
            label3.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label3.ForeColor = System.Drawing.Color.DodgerBlue;
            label3.Location = new System.Drawing.Point(3, 3);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(1051, 35);
            label3.TabIndex = 26;
            label3.Text = "نوع پوز بانکی را انتخاب کنید. دقت کنید که تصویر پوز انتخاب شده با دستگاه شما مطابقت داشته باشد.";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(panelSettings);
            tabPage2.Location = new System.Drawing.Point(4, 29);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(1057, 549);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "تنظیمات";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // panelSettings
            // 
            panelSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            panelSettings.Location = new System.Drawing.Point(3, 3);
            panelSettings.Margin = new System.Windows.Forms.Padding(0);
            panelSettings.Name = "panelSettings";
            panelSettings.Size = new System.Drawing.Size(1051, 543);
            panelSettings.TabIndex = 0;
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(label5);
            tabPage3.Controls.Add(label4);
            tabPage3.Controls.Add(posTitleTab3);
            tabPage3.Controls.Add(posPictureBoxTab3);
            tabPage3.Controls.Add(label2);
            tabPage3.Controls.Add(label1);
            tabPage3.Controls.Add(testBtn);
            tabPage3.Controls.Add(transactionId);
            tabPage3.Controls.Add(amount);
            tabPage3.Location = new System.Drawing.Point(4, 29);
            tabPage3.Name = "tabPage3";
            tabPage3.Size = new System.Drawing.Size(1057, 549);
            tabPage3.TabIndex = 2;
            tabPage3.Text = "تست اتصال";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(126, 178);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(35, 20);
            label5.TabIndex = 14;
            label5.Text = "ریال";
            // 
            // label4
            // 
            label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label4.Location = new System.Drawing.Point(43, 81);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(659, 62);
            label4.TabIndex = 13;
            label4.Text = resources.GetString("label4.Text");
            // 
            // posTitleTab3
            // 
            posTitleTab3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            posTitleTab3.AutoSize = true;
            posTitleTab3.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            posTitleTab3.ForeColor = System.Drawing.Color.RoyalBlue;
            posTitleTab3.Location = new System.Drawing.Point(331, 23);
            posTitleTab3.Name = "posTitleTab3";
            posTitleTab3.Size = new System.Drawing.Size(279, 37);
            posTitleTab3.TabIndex = 12;
            posTitleTab3.Text = "دستگاه کارت خوان بانک\r\n";
            posTitleTab3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // posPictureBoxTab3
            // 
            posPictureBoxTab3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            posPictureBoxTab3.BackColor = System.Drawing.Color.White;
            posPictureBoxTab3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            posPictureBoxTab3.Location = new System.Drawing.Point(754, 13);
            posPictureBoxTab3.Name = "posPictureBoxTab3";
            posPictureBoxTab3.Size = new System.Drawing.Size(290, 221);
            posPictureBoxTab3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            posPictureBoxTab3.TabIndex = 11;
            posPictureBoxTab3.TabStop = false;
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(428, 207);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(97, 20);
            label2.TabIndex = 10;
            label2.Text = "شماره تراکنش";
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(488, 176);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(37, 20);
            label1.TabIndex = 9;
            label1.Text = "مبلغ";
            // 
            // testBtn
            // 
            testBtn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            testBtn.Location = new System.Drawing.Point(166, 259);
            testBtn.Name = "testBtn";
            testBtn.Size = new System.Drawing.Size(219, 36);
            testBtn.TabIndex = 8;
            testBtn.Text = "تست اتصال";
            testBtn.UseVisualStyleBackColor = true;
            testBtn.Click += testBtn_Click;
            // 
            // transactionId
            // 
            transactionId.Anchor = System.Windows.Forms.AnchorStyles.Top;
            transactionId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            transactionId.Location = new System.Drawing.Point(166, 207);
            transactionId.Name = "transactionId";
            transactionId.Size = new System.Drawing.Size(219, 27);
            transactionId.TabIndex = 7;
            // 
            // amount
            // 
            amount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            amount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            amount.Location = new System.Drawing.Point(166, 176);
            amount.Name = "amount";
            amount.Size = new System.Drawing.Size(219, 27);
            amount.TabIndex = 6;
            amount.Text = "10000";
            // 
            // exitBtn
            // 
            exitBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            exitBtn.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            exitBtn.Image = Resources.delete;
            exitBtn.Location = new System.Drawing.Point(990, 596);
            exitBtn.Name = "exitBtn";
            exitBtn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            exitBtn.Size = new System.Drawing.Size(83, 42);
            exitBtn.TabIndex = 2;
            exitBtn.Text = "خروج";
            exitBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            exitBtn.UseVisualStyleBackColor = true;
            exitBtn.Click += exitBtn_Click;
            // 
            // previousBtn
            // 
            previousBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            previousBtn.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            previousBtn.Image = Resources.arrow_right_red;
            previousBtn.Location = new System.Drawing.Point(105, 596);
            previousBtn.Name = "previousBtn";
            previousBtn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            previousBtn.Size = new System.Drawing.Size(83, 42);
            previousBtn.TabIndex = 1;
            previousBtn.Text = "قبلی";
            previousBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            previousBtn.UseVisualStyleBackColor = true;
            previousBtn.Click += previousBtn_Click;
            // 
            // nextBtn
            // 
            nextBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            nextBtn.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            nextBtn.Image = Resources.arrow_left_green;
            nextBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            nextBtn.Location = new System.Drawing.Point(16, 596);
            nextBtn.Name = "nextBtn";
            nextBtn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            nextBtn.Size = new System.Drawing.Size(83, 42);
            nextBtn.TabIndex = 0;
            nextBtn.Text = "بعدی";
            nextBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            nextBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            nextBtn.UseVisualStyleBackColor = true;
            nextBtn.Click += nextBtn_Click;
            // 
            // finishBtn
            // 
            finishBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            finishBtn.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            finishBtn.Image = Resources.apply;
            finishBtn.Location = new System.Drawing.Point(16, 596);
            finishBtn.Name = "finishBtn";
            finishBtn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            finishBtn.Size = new System.Drawing.Size(83, 42);
            finishBtn.TabIndex = 3;
            finishBtn.Text = "پایان";
            finishBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            finishBtn.UseVisualStyleBackColor = true;
            finishBtn.Visible = false;
            finishBtn.Click += finishBtn_Click;
            // 
            // AvailableForms
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1089, 651);
            Controls.Add(finishBtn);
            Controls.Add(exitBtn);
            Controls.Add(tabControl1);
            Controls.Add(previousBtn);
            Controls.Add(nextBtn);
            Font = new System.Drawing.Font("Segoe UI", 9.75F);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Margin = new System.Windows.Forms.Padding(4);
            Name = "AvailableForms";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = " ";
            Load += AvailableForms_Load;
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(posPictureBoxTab3)).EndInit();
            ResumeLayout(false);
        }
    }
}
