/*
 * Shows a dialog that collects the address of a published database's web API, an optional database
 * address, and the credentials used to reach them. The constructor seeds the text boxes from the
 * caller's values. Load copies any given auth settings into the controls, and Shown then fills the
 * certificate list. When the dialog closes with OK while publishing, checkInput validates the
 * fields, rebuilds AuthenticationParams, probes the API address and derives the database address,
 * and cancels the close on failure. The Check button runs the same validation and sets a one-shot
 * flag so that the close its OK result triggers is cancelled.
 */
using SDEF;
using SoaGui;
using SoaScapeLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;
using InstallUtil;
using System.Runtime.Versioning;

namespace SoaBrowser2 {
  [SupportedOSPlatform("windows")]
  public class FormAccessPub : FormDraggable {
    /// <summary>
    /// Maps the display keys listed in comboClientCert to their certificates; checkInput looks up
    /// the selected key here.
    /// </summary>
    Dictionary<string, X509Certificate2> m_certificates;
    public SoaScapeAuth AuthenticationParams { get; private set; }
    /// <summary>
    /// True while the API box holds non-blank text; the no-publish button forces it false. Only
    /// when it is true does closing with OK trigger validation.
    /// </summary>
    public bool IsPublishing { get; private set; }
    public string ApiUrl { get; private set; } = "";
    public string DbUrl { get; private set; } = "";
    /// <summary>
    /// One-shot flag set by the Check button. The next FormClosing clears it and cancels that
    /// close.
    /// </summary>
    bool m_doNotClose;

    public FormAccessPub() {
      InitializeComponent();
    }
    public FormAccessPub(string prompt, string apiUrlIn = "", string dbUrlIn = "", bool publishing = true, SoaScapeAuth auth = null) {
      InitializeComponent();
      ApiUrl = apiUrlIn;
      DbUrl = dbUrlIn;
      labelPrompt.Text = prompt;
      textWebApi.Text = apiUrlIn;
      textDb.Text = dbUrlIn;
      // Set after the API box is filled, whose TextChanged would overwrite it.
      IsPublishing = publishing;
      if (string.IsNullOrWhiteSpace(dbUrlIn)) {
        checkDefaultDbUrl.Checked = true;
        textDb.Enabled = false;
      }

      // The hint appears only when the caller passed publishing = false.
      labelNotUsing.Visible = !IsPublishing;
      AuthenticationParams = auth;
    }

    /// <summary>
    /// Called only from Load, and only when the caller supplied auth settings. The password box is
    /// filled only if GetPassword reports that a password is stored.
    /// </summary>
    private void SetDialog4Auth() {
      checkCertificate.Checked = AuthenticationParams.GetCertificate() != null;
      radioDefaultCred.Checked = AuthenticationParams.IntegratedAuth;
      radioBasicCred.Checked = !AuthenticationParams.IntegratedAuth;
      textUser.Text = AuthenticationParams.UserId;
      textDomain.Text = AuthenticationParams.Domain;
      var p = AuthenticationParams.GetPassword(out var hasPswd);
      textPassword.Text = hasPswd ? p : string.Empty;
    }

    /// <summary>
    /// If no certificate qualifies, it warns, unticks the certificate box and returns before any
    /// combo item is added.
    /// </summary>
    void getCertificateList() {
      Cursor.Current = Cursors.WaitCursor;
      m_certificates = NetUtil.AllEligibleClientCertificates(" << ");
      if (m_certificates.Count == 0) {
        FsB.INFORM_WARNING("No certifcates available (or all expired)", null, null);
        checkCertificate.Checked = false;
        return;
      }
      comboClientCert.Items.Clear();
      comboClientCert.Items.AddRange(m_certificates.Keys.ToArray());
      // A previous selection is restored only when the stored settings ask for a certificate.
      // Otherwise the combo is left with no selection.
      if (AuthenticationParams != null && AuthenticationParams.UseCertificate) {
        var cert = AuthenticationParams.GetCertificate();
        if (cert != null) {
          // Matches by thumbprint. For example, if three certificates are listed and the stored
          // one matches the second, SelectedIndex becomes 1; if none matches, the first item is
          // selected.
          if (m_certificates.Values
                  .ToList()
                  .FindIndex(c => c.Thumbprint.Equals(cert.Thumbprint)) is var indx && indx < 0) {
            FsB.INFORM(
                "The last used certificate not found \r\n" + cert.FriendlyName, null, null);
            comboClientCert.SelectedIndex = 0;
          }                                                   else comboClientCert.SelectedIndex = indx;
        }                                                                                     else {
          FsB.INFORM("No previously used certificate", null, null);
          comboClientCert.SelectedIndex = 0;
        }
      }
      Cursor.Current = Cursors.Default;
    }

    private void FormAccessPub_Load(object sender, EventArgs e) {
      if (AuthenticationParams != null) SetDialog4Auth();
    }

    /// <summary>
    /// Runs after Load, so the controls already reflect any supplied settings. It creates empty
    /// settings if none were passed and asks for a password when basic auth has a user and domain
    /// but no stored password.
    /// </summary>
    private void FormAccessPub_Shown(object sender, EventArgs e) {
      getCertificateList();
      if (AuthenticationParams == null) AuthenticationParams = new SoaScapeAuth();
      AuthenticationParams.GetPassword(out var hasPswd);
      if (!AuthenticationParams.IntegratedAuth) {
        if (!string.IsNullOrWhiteSpace(AuthenticationParams.UserId)
          && !string.IsNullOrWhiteSpace(AuthenticationParams.Domain)) {
          if (!hasPswd)
            showError("Please enter your password " + AuthenticationParams.GetLastError());
        }
      }
    }

    private void toMove_MouseDown(object sender, MouseEventArgs e) {
      Surface_MouseDown(sender, e);
    }
    private void toMove_MouseMove(object sender, MouseEventArgs e) {
      Surface_MouseMove(sender, e);
    }
    private void toMove_MouseUp(object sender, MouseEventArgs e) {
      Surface_MouseUp(sender, e);
    }

    private void textWebApi_TextChanged(object sender, EventArgs e) {
      IsPublishing = !string.IsNullOrWhiteSpace(textWebApi.Text);
    }

    /// <summary>
    /// The flag is tested first so a Check click never closes the dialog. Cancel results, and OK
    /// while not publishing, close without validation.
    /// </summary>
    private void FormAccessPub_FormClosing(object sender, FormClosingEventArgs e) {
      if (m_doNotClose) {
        m_doNotClose = false;
        e.Cancel = true;
        return;
      }
      if (DialogResult != DialogResult.OK) return;
      if (!IsPublishing) return;
      e.Cancel = !checkInput();
    }

    /// <summary>
    /// Returns false after showing the first problem found. The state is updated only after the API
    /// address, the custom database address and the basic credentials have passed their checks.
    /// </summary>
    bool checkInput() {
      var apiUrl = textWebApi.Text;
      if (string.IsNullOrWhiteSpace(apiUrl)) {
        showError("API url may not be empty and must start with \"http\"");
        return false;
      }
      // The address must begin with lowercase "http" and be a well-formed absolute URI.
      if (!apiUrl.StartsWith("http") || !Uri.IsWellFormedUriString(apiUrl, UriKind.Absolute)) {
        showError("Address must start with \"http\"");
        return false;
      }
      string dbUrl = "";
      if (!checkDefaultDbUrl.Checked) {
        dbUrl = textDb.Text;
        if (string.IsNullOrWhiteSpace(dbUrl)) {
          showError("You choose not to use the default url. The specified url may not be empty and must start with \"http\"");
          return false;
        }
      }

      if (!radioDefaultCred.Checked) {
        if (string.IsNullOrWhiteSpace(textUser.Text) || string.IsNullOrWhiteSpace(textPassword.Text) || string.IsNullOrWhiteSpace(textDomain.Text)) {
          showError("Please, fill-in all parameters for the basic authentication");
          return false;
        }
      }

      // A fresh settings object replaces the previous one before the accessibility probe. A failed
      // probe therefore still leaves these new settings in AuthenticationParams.
      AuthenticationParams = new SoaScapeAuth();
      AuthenticationParams.IntegratedAuth = radioDefaultCred.Checked;
      AuthenticationParams.UserId = textUser.Text;
      AuthenticationParams.SetPassword(textPassword.Text);
      AuthenticationParams.Domain = textDomain.Text;
      AuthenticationParams.KeepPassword = checkKeep.Checked;

      if (checkCertificate.Checked) {
        if (comboClientCert.SelectedItem == null) {
          showError("Please, select a certificate or unckeck that choice!");
          return false;
        }

        // Combo items are the dictionary's keys, so the selected string is always a key.
        X509Certificate2 certSelect = m_certificates[
                                                    (string)comboClientCert.SelectedItem];

        AuthenticationParams.SetCertificate(certSelect);
      }              else AuthenticationParams.ClearCertificate();

      // The probe uses the settings just built, including any chosen certificate.
      if (!new DbComparator().CheckWebAccessibility(apiUrl, AuthenticationParams)) {
        showError("Address '" + apiUrl + "' is not accessible");
        return false;
      }
      ApiUrl = apiUrl;
      if (checkDefaultDbUrl.Checked) {
        var tUri = new Uri(apiUrl);
        string baseUrl = tUri.GetLeftPart(UriPartial.Authority);
        if (baseUrl.Last() != '/') baseUrl += "/";
        dbUrl = baseUrl + DbComparator.ServerDbVirtualDir + "/" + DbComparator.ServerDbName;
        textDb.Text = dbUrl;
      }
      DbUrl = dbUrl;
      // Also stores the result in DbComparator, besides this form's DbUrl property.
      DbComparator.SetPublishedDbUrl(dbUrl);
      labelErr.Text = "";
      return true;
    }

    void showError(string err) {
      labelErr.Text = err;
      blink();
    }

    /// <summary>
    /// Toggles the label's background six times, 200 ms apart. Because the count is even, it ends
    /// on the original color before the reset, then leaves the text in DarkSalmon.
    /// </summary>
    async void blink() {
      int cnt = 6;

      while (cnt > 0) {
        await Task.Delay(200);

        labelErr.BackColor = labelErr.BackColor == Color.Yellow ? BackColor : Color.Yellow;
        cnt--;
        Console.WriteLine(">> " + cnt.ToString());
      }
      labelErr.BackColor = BackColor;
      labelErr.ForeColor = Color.DarkSalmon;
    }

    /// <summary>
    /// The designer gives this button DialogResult Cancel, but the handler sets OK. Because
    /// IsPublishing is false, FormClosing skips validation.
    /// </summary>
    private void buttonNoPub_Click(object sender, EventArgs e) {
      IsPublishing = false;
      DialogResult = DialogResult.OK;
      Close();
    }

    private void checkCertificate_CheckedChanged(object sender, EventArgs e) {
      comboClientCert.Enabled = checkCertificate.Checked;
    }

    /// <summary>
    /// Using the default clears any typed address, so checkInput derives the address from the API
    /// URL instead.
    /// </summary>
    private void checkDefaultDbUrl_CheckedChanged(object sender, EventArgs e) {
      textDb.Enabled = !checkDefaultDbUrl.Checked;
      if (!textDb.Enabled) textDb.Clear();
    }

    /// <summary>
    /// The designer gives this button DialogResult OK, which starts a close. The flag set here
    /// makes FormClosing cancel it, so the dialog stays open after validation.
    /// </summary>
    private void buttonCheck_Click(object sender, EventArgs e) {
      m_doNotClose = true;
      checkInput();
    }
    #region Windows Form Designer generated code
    private IContainer components;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Besides building the controls, it routes mouse events from pictureBox1 and from the form
    /// itself to the drag handlers. It also sets OK as the Enter button and Cancel as the Escape
    /// button.
    /// </summary>
    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAccessPub));
      buttonCancel = new Button();
      buttonOK = new Button();
      comboClientCert = new ComboBox();
      checkCertificate = new CheckBox();
      radioBasicCred = new RadioButton();
      radioDefaultCred = new RadioButton();
      labelPrompt = new Label();
      textWebApi = new TextBox();
      buttonNoPub = new Button();
      label1 = new Label();
      label2 = new Label();
      labelNotUsing = new Label();
      labelErr = new Label();
      textUser = new TextBox();
      textPassword = new TextBox();
      textDomain = new TextBox();
      label3 = new Label();
      label4 = new Label();
      label5 = new Label();
      textDb = new TextBox();
      labelDbUrl = new Label();
      checkDefaultDbUrl = new CheckBox();
      checkKeep = new CheckBox();
      buttonCheck = new Button();
      labelApiUrl = new Label();
      ((ISupportInitialize)pictureBox1).BeginInit();
      SuspendLayout();
      // 
      // pictureBox1
      // 
      pictureBox1.MouseDown += toMove_MouseDown;
      pictureBox1.MouseMove += toMove_MouseMove;
      pictureBox1.MouseUp += toMove_MouseUp;
      // 
      // buttonCancel
      // 
      buttonCancel.Anchor = AnchorStyles.Bottom;
      buttonCancel.DialogResult = DialogResult.Cancel;
      buttonCancel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      buttonCancel.Location = new Point(603, 706);
      buttonCancel.Margin = new Padding(5, 6, 5, 6);
      buttonCancel.Name = "buttonCancel";
      buttonCancel.Size = new Size(95, 88);
      buttonCancel.TabIndex = 24;
      buttonCancel.Text = "Cancel";
      buttonCancel.UseVisualStyleBackColor = true;
      // 
      // buttonOK
      // 
      buttonOK.Anchor = AnchorStyles.Bottom;
      buttonOK.DialogResult = DialogResult.OK;
      buttonOK.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      buttonOK.Location = new Point(498, 706);
      buttonOK.Margin = new Padding(5, 6, 5, 6);
      buttonOK.Name = "buttonOK";
      buttonOK.Size = new Size(95, 88);
      buttonOK.TabIndex = 23;
      buttonOK.Text = "OK";
      buttonOK.UseVisualStyleBackColor = true;
      // 
      // comboClientCert
      // 
      comboClientCert.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      comboClientCert.BackColor = Color.White;
      comboClientCert.DropDownStyle = ComboBoxStyle.DropDownList;
      comboClientCert.FormattingEnabled = true;
      comboClientCert.Location = new Point(123, 621);
      comboClientCert.Margin = new Padding(5, 6, 5, 6);
      comboClientCert.Name = "comboClientCert";
      comboClientCert.Size = new Size(706, 33);
      comboClientCert.TabIndex = 28;
      // 
      // checkCertificate
      // 
      checkCertificate.AutoSize = true;
      checkCertificate.Location = new Point(123, 579);
      checkCertificate.Margin = new Padding(5, 6, 5, 6);
      checkCertificate.Name = "checkCertificate";
      checkCertificate.Size = new Size(165, 29);
      checkCertificate.TabIndex = 27;
      checkCertificate.Text = "Client Certificate";
      checkCertificate.UseVisualStyleBackColor = true;
      checkCertificate.CheckedChanged += checkCertificate_CheckedChanged;
      // 
      // radioBasicCred
      // 
      radioBasicCred.AutoSize = true;
      radioBasicCred.Location = new Point(350, 389);
      radioBasicCred.Margin = new Padding(5, 6, 5, 6);
      radioBasicCred.Name = "radioBasicCred";
      radioBasicCred.Size = new Size(76, 29);
      radioBasicCred.TabIndex = 26;
      radioBasicCred.Text = "Basic";
      radioBasicCred.UseVisualStyleBackColor = true;
      // 
      // radioDefaultCred
      // 
      radioDefaultCred.AutoSize = true;
      radioDefaultCred.Checked = true;
      radioDefaultCred.ImageAlign = ContentAlignment.TopCenter;
      radioDefaultCred.Location = new Point(130, 358);
      radioDefaultCred.Margin = new Padding(5, 6, 5, 6);
      radioDefaultCred.Name = "radioDefaultCred";
      radioDefaultCred.Size = new Size(119, 79);
      radioDefaultCred.TabIndex = 25;
      radioDefaultCred.TabStop = true;
      radioDefaultCred.Text = "\r\nWindows \r\nIntegrated";
      radioDefaultCred.UseVisualStyleBackColor = true;
      // 
      // labelPrompt
      // 
      labelPrompt.AutoSize = true;
      labelPrompt.Font = new Font("Segoe UI Semibold", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
      labelPrompt.ForeColor = Color.MidnightBlue;
      labelPrompt.Location = new Point(102, 37);
      labelPrompt.Margin = new Padding(5, 0, 5, 0);
      labelPrompt.Name = "labelPrompt";
      labelPrompt.Size = new Size(165, 28);
      labelPrompt.TabIndex = 31;
      labelPrompt.Text = "SoaScape API url";
      // 
      // textWebApi
      // 
      textWebApi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      textWebApi.ImeMode = ImeMode.On;
      textWebApi.Location = new Point(123, 127);
      textWebApi.Margin = new Padding(5, 6, 5, 6);
      textWebApi.MaxLength = 63;
      textWebApi.Name = "textWebApi";
      textWebApi.Size = new Size(706, 31);
      textWebApi.TabIndex = 32;
      textWebApi.WordWrap = false;
      textWebApi.TextChanged += textWebApi_TextChanged;
      // 
      // buttonNoPub
      // 
      buttonNoPub.Anchor = AnchorStyles.Bottom;
      buttonNoPub.BackColor = Color.LightSalmon;
      buttonNoPub.DialogResult = DialogResult.Cancel;
      buttonNoPub.FlatAppearance.BorderColor = Color.DarkSalmon;
      buttonNoPub.FlatStyle = FlatStyle.Flat;
      buttonNoPub.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
      buttonNoPub.ForeColor = Color.DarkRed;
      buttonNoPub.Location = new Point(197, 706);
      buttonNoPub.Margin = new Padding(5, 6, 5, 6);
      buttonNoPub.Name = "buttonNoPub";
      buttonNoPub.Size = new Size(180, 88);
      buttonNoPub.TabIndex = 33;
      buttonNoPub.Text = "Will Not Use \r\nPublished DB";
      buttonNoPub.UseVisualStyleBackColor = false;
      buttonNoPub.Click += buttonNoPub_Click;
      // 
      // label1
      // 
      label1.AutoSize = true;
      label1.Font = new Font("Segoe UI Semibold", 10F, FontStyle.Bold | FontStyle.Italic);
      label1.ForeColor = Color.DimGray;
      label1.Location = new Point(125, 346);
      label1.Margin = new Padding(5, 0, 5, 0);
      label1.Name = "label1";
      label1.Size = new Size(147, 28);
      label1.TabIndex = 34;
      label1.Text = "Authentication";
      // 
      // label2
      // 
      label2.AutoSize = true;
      label2.Location = new Point(118, 253);
      label2.Margin = new Padding(5, 0, 5, 0);
      label2.Name = "label2";
      label2.Size = new Size(553, 25);
      label2.TabIndex = 35;
      label2.Text = "You have to obtain the above url's from the SoaScape administrator.";
      // 
      // labelNotUsing
      // 
      labelNotUsing.AutoSize = true;
      labelNotUsing.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
      labelNotUsing.ForeColor = Color.DarkRed;
      labelNotUsing.Location = new Point(410, 90);
      labelNotUsing.Margin = new Padding(5, 0, 5, 0);
      labelNotUsing.Name = "labelNotUsing";
      labelNotUsing.Size = new Size(310, 28);
      labelNotUsing.TabIndex = 36;
      labelNotUsing.Text = "(Currently not synchronizing DB)";
      // 
      // labelErr
      // 
      labelErr.AutoSize = true;
      labelErr.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
      labelErr.Location = new Point(123, 295);
      labelErr.Margin = new Padding(5, 0, 5, 0);
      labelErr.Name = "labelErr";
      labelErr.Size = new Size(22, 25);
      labelErr.TabIndex = 37;
      labelErr.Text = "  ";
      // 
      // textUser
      // 
      textUser.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      textUser.ImeMode = ImeMode.On;
      textUser.Location = new Point(490, 431);
      textUser.Margin = new Padding(5, 6, 5, 6);
      textUser.MaxLength = 63;
      textUser.Name = "textUser";
      textUser.Size = new Size(339, 31);
      textUser.TabIndex = 38;
      textUser.WordWrap = false;
      // 
      // textPassword
      // 
      textPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      textPassword.ImeMode = ImeMode.On;
      textPassword.Location = new Point(490, 479);
      textPassword.Margin = new Padding(5, 6, 5, 6);
      textPassword.MaxLength = 63;
      textPassword.Name = "textPassword";
      textPassword.PasswordChar = '*';
      textPassword.Size = new Size(259, 31);
      textPassword.TabIndex = 39;
      textPassword.WordWrap = false;
      // 
      // textDomain
      // 
      textDomain.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      textDomain.ImeMode = ImeMode.On;
      textDomain.Location = new Point(490, 528);
      textDomain.Margin = new Padding(5, 6, 5, 6);
      textDomain.MaxLength = 63;
      textDomain.Name = "textDomain";
      textDomain.Size = new Size(339, 31);
      textDomain.TabIndex = 40;
      textDomain.WordWrap = false;
      // 
      // label3
      // 
      label3.AutoSize = true;
      label3.Location = new Point(363, 437);
      label3.Margin = new Padding(5, 0, 5, 0);
      label3.Name = "label3";
      label3.Size = new Size(47, 25);
      label3.TabIndex = 41;
      label3.Text = "User";
      // 
      // label4
      // 
      label4.AutoSize = true;
      label4.Location = new Point(363, 485);
      label4.Margin = new Padding(5, 0, 5, 0);
      label4.Name = "label4";
      label4.Size = new Size(87, 25);
      label4.TabIndex = 42;
      label4.Text = "Password";
      // 
      // label5
      // 
      label5.AutoSize = true;
      label5.Location = new Point(363, 533);
      label5.Margin = new Padding(5, 0, 5, 0);
      label5.Name = "label5";
      label5.Size = new Size(75, 25);
      label5.TabIndex = 43;
      label5.Text = "Domain";
      // 
      // textDb
      // 
      textDb.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      textDb.ImeMode = ImeMode.On;
      textDb.Location = new Point(123, 217);
      textDb.Margin = new Padding(5, 6, 5, 6);
      textDb.MaxLength = 63;
      textDb.Name = "textDb";
      textDb.Size = new Size(706, 31);
      textDb.TabIndex = 45;
      textDb.WordWrap = false;
      // 
      // labelDbUrl
      // 
      labelDbUrl.AutoSize = true;
      labelDbUrl.Font = new Font("Segoe UI Semibold", 10F, FontStyle.Bold | FontStyle.Italic);
      labelDbUrl.ForeColor = Color.DimGray;
      labelDbUrl.Location = new Point(102, 180);
      labelDbUrl.Margin = new Padding(5, 0, 5, 0);
      labelDbUrl.Name = "labelDbUrl";
      labelDbUrl.Size = new Size(158, 28);
      labelDbUrl.TabIndex = 44;
      labelDbUrl.Text = "SoaScape DB url";
      // 
      // checkDefaultDbUrl
      // 
      checkDefaultDbUrl.AutoSize = true;
      checkDefaultDbUrl.Location = new Point(340, 186);
      checkDefaultDbUrl.Margin = new Padding(5, 6, 5, 6);
      checkDefaultDbUrl.Name = "checkDefaultDbUrl";
      checkDefaultDbUrl.Size = new Size(293, 29);
      checkDefaultDbUrl.TabIndex = 46;
      checkDefaultDbUrl.Text = "Use the default url for DB access";
      checkDefaultDbUrl.UseVisualStyleBackColor = true;
      checkDefaultDbUrl.CheckedChanged += checkDefaultDbUrl_CheckedChanged;
      // 
      // checkKeep
      // 
      checkKeep.AutoSize = true;
      checkKeep.Location = new Point(762, 483);
      checkKeep.Margin = new Padding(5, 6, 5, 6);
      checkKeep.Name = "checkKeep";
      checkKeep.Size = new Size(77, 29);
      checkKeep.TabIndex = 47;
      checkKeep.Text = "Keep";
      checkKeep.UseVisualStyleBackColor = true;
      // 
      // buttonCheck
      // 
      buttonCheck.Anchor = AnchorStyles.Bottom;
      buttonCheck.DialogResult = DialogResult.OK;
      buttonCheck.Font = new Font("Segoe UI", 9F, FontStyle.Italic, GraphicsUnit.Point, 0);
      buttonCheck.Location = new Point(393, 706);
      buttonCheck.Margin = new Padding(5, 6, 5, 6);
      buttonCheck.Name = "buttonCheck";
      buttonCheck.Size = new Size(95, 88);
      buttonCheck.TabIndex = 48;
      buttonCheck.Text = "Check";
      buttonCheck.UseVisualStyleBackColor = true;
      buttonCheck.Click += buttonCheck_Click;
      // 
      // labelApiUrl
      // 
      labelApiUrl.AutoSize = true;
      labelApiUrl.Font = new Font("Segoe UI Semibold", 10F, FontStyle.Bold | FontStyle.Italic);
      labelApiUrl.ForeColor = Color.DimGray;
      labelApiUrl.Location = new Point(102, 89);
      labelApiUrl.Margin = new Padding(5, 0, 5, 0);
      labelApiUrl.Name = "labelApiUrl";
      labelApiUrl.Size = new Size(162, 28);
      labelApiUrl.TabIndex = 49;
      labelApiUrl.Text = "SoaScape API url";
      // 
      // FormAccessPub
      // 
      AcceptButton = buttonOK;
      AutoScaleDimensions = new SizeF(10F, 25F);
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = Color.Beige;
      CancelButton = buttonCancel;
      ClientSize = new Size(893, 813);
      Controls.Add(labelApiUrl);
      Controls.Add(buttonCheck);
      Controls.Add(checkKeep);
      Controls.Add(checkDefaultDbUrl);
      Controls.Add(textDb);
      Controls.Add(labelDbUrl);
      Controls.Add(label5);
      Controls.Add(label4);
      Controls.Add(label3);
      Controls.Add(textDomain);
      Controls.Add(textPassword);
      Controls.Add(textUser);
      Controls.Add(labelErr);
      Controls.Add(labelNotUsing);
      Controls.Add(label2);
      Controls.Add(label1);
      Controls.Add(buttonNoPub);
      Controls.Add(textWebApi);
      Controls.Add(labelPrompt);
      Controls.Add(comboClientCert);
      Controls.Add(checkCertificate);
      Controls.Add(radioBasicCred);
      Controls.Add(radioDefaultCred);
      Controls.Add(buttonCancel);
      Controls.Add(buttonOK);
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
      Icon = (Icon)resources.GetObject("$this.Icon");
      ImeMode = ImeMode.On;
      Margin = new Padding(8, 12, 8, 12);
      Name = "FormAccessPub";
      Text = "";
      FormClosing += FormAccessPub_FormClosing;
      Load += FormAccessPub_Load;
      Shown += FormAccessPub_Shown;
      MouseDown += toMove_MouseDown;
      MouseMove += toMove_MouseMove;
      MouseUp += toMove_MouseUp;
      Controls.SetChildIndex(pictureBox1, 0);
      Controls.SetChildIndex(buttonOK, 0);
      Controls.SetChildIndex(buttonCancel, 0);
      Controls.SetChildIndex(radioDefaultCred, 0);
      Controls.SetChildIndex(radioBasicCred, 0);
      Controls.SetChildIndex(checkCertificate, 0);
      Controls.SetChildIndex(comboClientCert, 0);
      Controls.SetChildIndex(labelPrompt, 0);
      Controls.SetChildIndex(textWebApi, 0);
      Controls.SetChildIndex(buttonNoPub, 0);
      Controls.SetChildIndex(label1, 0);
      Controls.SetChildIndex(label2, 0);
      Controls.SetChildIndex(labelNotUsing, 0);
      Controls.SetChildIndex(labelErr, 0);
      Controls.SetChildIndex(textUser, 0);
      Controls.SetChildIndex(textPassword, 0);
      Controls.SetChildIndex(textDomain, 0);
      Controls.SetChildIndex(label3, 0);
      Controls.SetChildIndex(label4, 0);
      Controls.SetChildIndex(label5, 0);
      Controls.SetChildIndex(labelDbUrl, 0);
      Controls.SetChildIndex(textDb, 0);
      Controls.SetChildIndex(checkDefaultDbUrl, 0);
      Controls.SetChildIndex(checkKeep, 0);
      Controls.SetChildIndex(buttonCheck, 0);
      Controls.SetChildIndex(labelApiUrl, 0);
      ((ISupportInitialize)pictureBox1).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    protected Button buttonCancel;
    protected Button buttonOK;
    private ComboBox comboClientCert;
    private CheckBox checkCertificate;
    private RadioButton radioBasicCred;
    private RadioButton radioDefaultCred;
    protected Label labelPrompt;
    protected TextBox textWebApi;
    protected Button buttonNoPub;
    private Label label1;
    private Label label2;
    private Label labelNotUsing;
    private Label labelErr;
    protected TextBox textUser;
    protected TextBox textPassword;
    protected TextBox textDomain;
    private Label label3;
    private Label label4;
    private Label label5;
    protected TextBox textDb;
    protected Label labelDbUrl;
    private CheckBox checkDefaultDbUrl;
    private CheckBox checkKeep;
    protected Button buttonCheck;
    protected Label labelApiUrl;
    #endregion
  }
}
