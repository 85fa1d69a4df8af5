/*
 * Polls every 500 ms for text selected in an Internet Explorer frame window, waits until the
 * selection stops changing, copies it into the text box and sends it to a SOAP translation
 * service, then shows the result in the embedded browser. The translate button runs the same path
 * on demand. The constructor fills both language lists; Load then picks the target from the saved
 * registry value or, failing that, from a country-code web service, and every target change is
 * written back to the registry. When the user closes the window it is hidden to the tray instead,
 * and only the tray's exit item ends the program.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Web;

using System.Threading;
using System.Diagnostics;

/// <summary>
/// 程序主界面
/// </summary>
public sealed class MainForm : Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Timer timeWork;
    private System.Windows.Forms.Label toLabel;
    private System.Windows.Forms.Label fromLabel;
    private System.Windows.Forms.ComboBox toLanguage;
    private System.Windows.Forms.ComboBox fromLanguage;
    private System.Windows.Forms.SplitContainer splitContainer;
    private System.Windows.Forms.RichTextBox translateText;
    private System.Windows.Forms.WebBrowser webBrowser1;
    private System.Windows.Forms.Button translateButton;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.NotifyIcon notifyIcon;
    private System.Windows.Forms.ContextMenuStrip textMenu;
    private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
    private System.Windows.Forms.ContextMenuStrip trayMenu;
    private System.Windows.Forms.ToolStripMenuItem showMenuItem;
    private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
    private System.Windows.Forms.ToolStripMenuItem aboutUsMenuItem;
    private System.Windows.Forms.ToolStripMenuItem enterpriseMenuItem;
    private System.Windows.Forms.ToolStripMenuItem translatingMenuItem;
    private System.Windows.Forms.ToolStripMenuItem phpToolsMenuItem;
    private System.Windows.Forms.WebBrowser bannerBrowser;

    /// <summary>
    /// Returns the first top-level window with the given class (a null title matches any), or zero
    /// when none exists; the result is compared with each shell window's HWND.
    /// </summary>
    [DllImport("User32.dll")]
    public static extern int FindWindow(string lpClassName, string lpWindowName);

    /// <summary>
    /// Last selection that was translated; a tick acts only when the current selection differs from
    /// it, so an unchanged selection is not sent again.
    /// </summary>
    private string lastSelectedText = string.Empty;
    /// <summary>
    /// Passed as the first argument to every Translate call.
    /// </summary>
    private string appId = "YOUR_TRANSLATOR_APP_ID";
    /// <summary>
    /// Mirrors the target combo's text; it is loaded from the registry at startup and kept in step
    /// by toLanguage_SelectedIndexChanged.
    /// </summary>
    private string targetLanguage = string.Empty;

    public MainForm()
    {

        InitializeComponent();


        // The lists must be filled here, before Load runs, because MainForm_Load selects index 0
        // of fromLanguage and searches the toLanguage items.
        this.FillSourceLanguages(fromLanguage);
        this.FillTargetLanguages(toLanguage);


    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.timeWork = new System.Windows.Forms.Timer(this.components);
        this.toLabel = new System.Windows.Forms.Label();
        this.fromLabel = new System.Windows.Forms.Label();
        this.toLanguage = new System.Windows.Forms.ComboBox();
        this.fromLanguage = new System.Windows.Forms.ComboBox();
        this.splitContainer = new System.Windows.Forms.SplitContainer();
        this.translateText = new System.Windows.Forms.RichTextBox();
        this.textMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.webBrowser1 = new System.Windows.Forms.WebBrowser();
        this.translateButton = new System.Windows.Forms.Button();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
        this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.showMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.aboutUsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.enterpriseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.translatingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.phpToolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.bannerBrowser = new System.Windows.Forms.WebBrowser();
        this.splitContainer.Panel1.SuspendLayout();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        this.textMenu.SuspendLayout();
        this.trayMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // timeWork
        // 
        this.timeWork.Enabled = true;
        this.timeWork.Interval = 500;
        this.timeWork.Tick += new System.EventHandler(this.timeWork_Tick);
        // 
        // toLabel
        // 
        this.toLabel.AutoSize = true;
        this.toLabel.Location = new System.Drawing.Point(439, 9);
        this.toLabel.Name = "toLabel";
        this.toLabel.Size = new System.Drawing.Size(17, 12);
        this.toLabel.TabIndex = 8;
        this.toLabel.Text = "到";
        // 
        // fromLabel
        // 
        this.fromLabel.AutoSize = true;
        this.fromLabel.Location = new System.Drawing.Point(12, 9);
        this.fromLabel.Name = "fromLabel";
        this.fromLabel.Size = new System.Drawing.Size(29, 12);
        this.fromLabel.TabIndex = 9;
        this.fromLabel.Text = "原文";
        // 
        // toLanguage
        // 
        this.toLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.toLanguage.FormattingEnabled = true;
        this.toLanguage.Location = new System.Drawing.Point(436, 24);
        this.toLanguage.Name = "toLanguage";
        this.toLanguage.Size = new System.Drawing.Size(121, 20);
        this.toLanguage.TabIndex = 7;
        this.toLanguage.SelectedIndexChanged += new System.EventHandler(this.toLanguage_SelectedIndexChanged);
        // 
        // fromLanguage
        // 
        this.fromLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.fromLanguage.FormattingEnabled = true;
        this.fromLanguage.Location = new System.Drawing.Point(14, 24);
        this.fromLanguage.Name = "fromLanguage";
        this.fromLanguage.Size = new System.Drawing.Size(121, 20);
        this.fromLanguage.TabIndex = 6;
        this.fromLanguage.SelectedIndexChanged += new System.EventHandler(this.fromLanguage_SelectedIndexChanged);
        // 
        // splitContainer
        // 
        this.splitContainer.Location = new System.Drawing.Point(-1, 50);
        this.splitContainer.Name = "splitContainer";
        // 
        // splitContainer.Panel1
        // 
        this.splitContainer.Panel1.Controls.Add(this.translateText);
        // 
        // splitContainer.Panel2
        // 
        this.splitContainer.Panel2.Controls.Add(this.webBrowser1);
        this.splitContainer.Size = new System.Drawing.Size(739, 210);
        this.splitContainer.SplitterDistance = 368;
        this.splitContainer.TabIndex = 10;
        // 
        // translateText
        // 
        this.translateText.ContextMenuStrip = this.textMenu;
        this.translateText.Dock = System.Windows.Forms.DockStyle.Fill;
        this.translateText.Location = new System.Drawing.Point(0, 0);
        this.translateText.Name = "translateText";
        this.translateText.Size = new System.Drawing.Size(368, 210);
        this.translateText.TabIndex = 0;
        this.translateText.Text = "";
        // 
        // textMenu
        // 
        this.textMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.pasteMenuItem});
        this.textMenu.Name = "textMenu";
        this.textMenu.Size = new System.Drawing.Size(108, 26);
        // 
        // pasteMenuItem
        // 
        this.pasteMenuItem.Name = "pasteMenuItem";
        this.pasteMenuItem.Size = new System.Drawing.Size(107, 22);
        this.pasteMenuItem.Text = "粘贴";
        this.pasteMenuItem.Click += new System.EventHandler(this.Paste_Click);
        // 
        // webBrowser1
        // 
        this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.webBrowser1.Location = new System.Drawing.Point(0, 0);
        this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
        this.webBrowser1.Name = "webBrowser1";
        this.webBrowser1.Size = new System.Drawing.Size(367, 210);
        this.webBrowser1.TabIndex = 0;
        // 
        // translateButton
        // 
        this.translateButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("translateButton.BackgroundImage")));
        this.translateButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        this.translateButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.translateButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.translateButton.Location = new System.Drawing.Point(581, 21);
        this.translateButton.Name = "translateButton";
        this.translateButton.Size = new System.Drawing.Size(27, 23);
        this.translateButton.TabIndex = 11;
        this.translateButton.UseVisualStyleBackColor = true;
        this.translateButton.Click += new System.EventHandler(this.translateButton_Click);
        // 
        // notifyIcon
        // 
        this.notifyIcon.ContextMenuStrip = this.trayMenu;
        this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
        this.notifyIcon.Text = "IE Translator";
        this.notifyIcon.Visible = true;
        this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
        // 
        // trayMenu
        // 
        this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.showMenuItem,
        this.exitMenuItem,
        this.aboutUsMenuItem,
        this.enterpriseMenuItem,
        this.translatingMenuItem,
        this.phpToolsMenuItem});
        this.trayMenu.Name = "trayMenu";
        this.trayMenu.Size = new System.Drawing.Size(163, 136);
        // 
        // showMenuItem
        // 
        this.showMenuItem.Name = "showMenuItem";
        this.showMenuItem.Size = new System.Drawing.Size(162, 22);
        this.showMenuItem.Text = "显示";
        this.showMenuItem.Click += new System.EventHandler(this.show_Click);
        // 
        // exitMenuItem
        // 
        this.exitMenuItem.Name = "exitMenuItem";
        this.exitMenuItem.Size = new System.Drawing.Size(162, 22);
        this.exitMenuItem.Text = "退出";
        this.exitMenuItem.Click += new System.EventHandler(this.exit_Click);
        // 
        // aboutUsMenuItem
        // 
        this.aboutUsMenuItem.Name = "aboutUsMenuItem";
        this.aboutUsMenuItem.Size = new System.Drawing.Size(162, 22);
        this.aboutUsMenuItem.Text = "关于我们";
        this.aboutUsMenuItem.Click += new System.EventHandler(this.aboutus_Click);
        // 
        // enterpriseMenuItem
        // 
        this.enterpriseMenuItem.Name = "enterpriseMenuItem";
        this.enterpriseMenuItem.Size = new System.Drawing.Size(162, 22);
        this.enterpriseMenuItem.Text = "企业版";
        this.enterpriseMenuItem.Click += new System.EventHandler(this.EnterpriseVersion_Click);
        // 
        // translatingMenuItem
        // 
        this.translatingMenuItem.Name = "translatingMenuItem";
        this.translatingMenuItem.Size = new System.Drawing.Size(162, 22);
        this.translatingMenuItem.Text = "翻译插件";
        this.translatingMenuItem.Click += new System.EventHandler(this.Translating_Click);
        // 
        // phpToolsMenuItem
        // 
        this.phpToolsMenuItem.Name = "phpToolsMenuItem";
        this.phpToolsMenuItem.Size = new System.Drawing.Size(162, 22);
        this.phpToolsMenuItem.Text = "PHP多线程下载工具";
        this.phpToolsMenuItem.Click += new System.EventHandler(this.PHPDoThreads_Click);
        // 
        // bannerBrowser
        // 
        this.bannerBrowser.Location = new System.Drawing.Point(0, 264);
        this.bannerBrowser.MinimumSize = new System.Drawing.Size(20, 20);
        this.bannerBrowser.Name = "bannerBrowser";
        this.bannerBrowser.Size = new System.Drawing.Size(738, 105);
        this.bannerBrowser.TabIndex = 13;
        this.bannerBrowser.Url = new System.Uri("about:blank", System.UriKind.Absolute);
        this.bannerBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.bannerBrowser_DocumentCompleted);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(743, 370);
        this.Controls.Add(this.bannerBrowser);
        this.Controls.Add(this.translateButton);
        this.Controls.Add(this.splitContainer);
        this.Controls.Add(this.toLabel);
        this.Controls.Add(this.fromLabel);
        this.Controls.Add(this.toLanguage);
        this.Controls.Add(this.fromLanguage);
        this.DoubleBuffered = true;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "MainForm";
        this.Text = "IE Translator";
        this.TopMost = true;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
        this.Load += new System.EventHandler(this.MainForm_Load);
        this.splitContainer.Panel1.ResumeLayout(false);
        this.splitContainer.Panel2.ResumeLayout(false);
        this.splitContainer.ResumeLayout(false);
        this.textMenu.ResumeLayout(false);
        this.trayMenu.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// 取得IE窗口中选中的文字
    /// </summary>
    /// <returns></returns>
    public static string GetSelectedBrowserText()
    {
        // Only the first IEFrame window that FindWindow reports is matched against the shell
        // windows below.
        int hwnd = FindWindow("IEFrame", null);
        SHDocVw.IShellWindows shellWindows = new SHDocVw.ShellWindowsClass();
        string selected = null;
        // Walks the shell windows from last to first and stops at the first one whose handle
        // matches.
        for (int i = shellWindows.Count - 1; i >= 0; i--)
        {
            try
            {
                // If an item is not a browser or its document or selection cannot be read, the
                // exception is caught and selected is reset to null before the next index is
                // tried.
                SHDocVw.IWebBrowser2 browser = shellWindows.Item(i) as SHDocVw.IWebBrowser2;
                if (browser.HWND == hwnd)
                {
                    mshtml.IHTMLTxtRange range = ((mshtml.HTMLDocumentClass)browser.Document).selection.createRange() as mshtml.IHTMLTxtRange;
                    selected = range.text;
                    break;
                }
            }
            catch
            {
                selected = null;
            }
        }
        // Null means there is no matching frame or the selection could not be read; timeWork_Tick
        // treats null as nothing to do.
        return selected;
    }

    /// <summary>
    /// 设定目的语言
    /// </summary>
    /// <param name="toLanguage"></param>
    public void FillTargetLanguages(ComboBox toLanguage)
    {
        // Item order sets the combo indexes. The displayed text is passed to the translator as the
        // target code and is the value saved in the registry.
        toLanguage.Items.Add(Common.str_vi);

        toLanguage.Items.Add(Common.str_en);
        toLanguage.Items.Add(Common.str_ja);
        toLanguage.Items.Add(Common.str_zh_CHS);
        toLanguage.Items.Add(Common.str_zh_CHT);
        toLanguage.Items.Add(Common.str_ko);
        toLanguage.Items.Add(Common.str_fr);
        toLanguage.Items.Add(Common.str_es);
        toLanguage.Items.Add(Common.str_de);
        toLanguage.Items.Add(Common.str_it);
        toLanguage.Items.Add(Common.str_th);
        toLanguage.Items.Add(Common.str_ar);
        toLanguage.Items.Add(Common.str_nl);
        toLanguage.Items.Add(Common.str_he);

        toLanguage.Items.Add(Common.str_pt);
        toLanguage.Items.Add(Common.str_id);

        toLanguage.Items.Add(Common.str_pl);
    }

    /// <summary>
    /// 设定源语言（第一项为自动检测）
    /// </summary>
    /// <param name="fromLanguage"></param>
    public void FillSourceLanguages(ComboBox fromLanguage)
    {
        // This entry must stay at index 0: GetSelSourceLanguageCode maps index 0 to an empty
        // source code, and MainForm_Load selects it by default.
        fromLanguage.Items.Add(Common.str_auto);

        fromLanguage.Items.Add(Common.str_vi);

        fromLanguage.Items.Add(Common.str_en);
        fromLanguage.Items.Add(Common.str_ja);
        fromLanguage.Items.Add(Common.str_zh_CHS);
        fromLanguage.Items.Add(Common.str_zh_CHT);
        fromLanguage.Items.Add(Common.str_ko);
        fromLanguage.Items.Add(Common.str_fr);
        fromLanguage.Items.Add(Common.str_es);
        fromLanguage.Items.Add(Common.str_de);
        fromLanguage.Items.Add(Common.str_it);
        fromLanguage.Items.Add(Common.str_th);
        fromLanguage.Items.Add(Common.str_ar);
        fromLanguage.Items.Add(Common.str_nl);
        fromLanguage.Items.Add(Common.str_he);

        fromLanguage.Items.Add(Common.str_pt);
        fromLanguage.Items.Add(Common.str_id);

        fromLanguage.Items.Add(Common.str_pl);


    }


    /// <summary>
    /// 计时器：读取IE中选中的文字并翻译
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void timeWork_Tick(object sender, EventArgs e)
    {
        // Runs every 500 ms on the UI thread.
        string selection = GetSelectedBrowserText();



        // Both null (no readable IE selection) and an already translated selection are skipped.
        if (selection != null && selection != lastSelectedText)
        {
            // The timer is stopped while the loop below polls and is restarted before the text is
            // translated.
            timeWork.Enabled = false;
            // Keeps reading until two reads in a row match, 500 ms and then 1 s apart, with the UI
            // thread blocked while it sleeps. Example: reads of 'Hel', then 'Hello', then 'Hello'
            // settle on 'Hello' after about 1.5 s.
            Thread.Sleep(500);
            string nextSelection = GetSelectedBrowserText();

            while (selection != nextSelection)
            {
                selection = nextSelection;
                Thread.Sleep(1000);
                nextSelection = GetSelectedBrowserText();
            }

            // Recorded before translating, so later ticks skip this text even if the translation
            // fails.
            lastSelectedText = selection;

            timeWork.Enabled = true;

            // TranslateWeb reads the text box, so it must be set first.
            translateText.Text = selection;
            TranslateWeb();
        }




    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Only a close by the user is cancelled. Application.Exit from the tray menu arrives with
        // a different reason, so the form closes normally.
        if (e.CloseReason == CloseReason.UserClosing)
        {
            e.Cancel = true;
            // With the taskbar button removed, the tray icon is the only way back; the show
            // handlers do not restore ShowInTaskbar.
            ShowInTaskbar = false;
            this.Hide();

            notifyIcon.BalloonTipTitle = "右键托盘菜单有惊喜";
            notifyIcon.BalloonTipText = "双击鼠标可再次显示程序";
            notifyIcon.ShowBalloonTip(2000);
        }
    }

    /// <summary>
    /// 窗体加载：读取保存的目的语言，没有则根据IP选择
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MainForm_Load(object sender, EventArgs e)
    {
        // Index 0 is the automatic-detection entry that FillSourceLanguages adds first.
        fromLanguage.SelectedIndex = 0;

        // LoadSetting returns an empty string when the value is missing or unreadable, which sends
        // control to the country lookup.
        targetLanguage = RegistryHelper.LoadSetting("target_lang");

        if (targetLanguage != string.Empty)
        {
            for (int i = 0; i < toLanguage.Items.Count; i++)
            {


                // Both sides are trimmed before comparing; if no item matches, the target combo is
                // left with no selection.
                if (toLanguage.Items[i].ToString().Trim() == targetLanguage.Trim())
                {
                    // Setting the index raises toLanguage_SelectedIndexChanged, which saves the
                    // same value back.
                    toLanguage.SelectedIndex = i;
                    break;
                }

            }
        }
        else
        {
            FetchSystemLocalLanguage();
        }
    }




    /// <summary>
    /// 根据IP所在地自动选择目的语言
    /// </summary>
    void FetchSystemLocalLanguage()
    {
        // GetCountryCode returns an empty string rather than null when the lookup fails, and that
        // empty code falls to the default branch.
        string countryCode = GetCountryCode();  // 通过web服务获取所在国家代码
        string result = string.Empty;

        // Upper-casing makes the match case-insensitive; for example, 'br' becomes 'BR' and
        // selects str_pt.
        countryCode = countryCode.ToUpper();
        switch (countryCode)
        {
            case "CN":  // 中文（简体）
                {
                    result = Common.str_zh_CHS;
                    break;
                }
            case "HK":
            case "W3":
            case "MO":
            case "HK1":
            case "TW":  // 中文（繁体）
                {
                    result = Common.str_zh_CHT;
                    break;
                }
            case "US":
            case "AU":
            case "CA":
            case "GB":
            case "NZ":
            case "RU":
                {
                    result = Common.str_en;
                    break;
                }
            case "FR": // 法语
                {
                    result = Common.str_fr;
                    break;
                }
            case "JP": // 日语
                {
                    result = Common.str_ja;
                    break;
                }
            case "KR": // 韩语
                {
                    result = Common.str_ko;
                    break;
                }
            case "NL": // 荷兰语
                {
                    result = Common.str_nl;
                    break;
                }
            case "TH": // 泰语
                {
                    result = Common.str_th;
                    break;
                }
            case "IT": // 意大利语
                {
                    result = Common.str_it;
                    break;
                }
            case "DE": // 德语
                {
                    result = Common.str_de;
                    break;
                }
            case "PT": // 葡萄牙语
            case "BR": // 巴西
                {
                    result = Common.str_pt;
                    break;
                }
            case "ID": // 印尼语
                {
                    result = Common.str_id;
                    break;
                }
            case "ES":
            case "MX":
            case "AR":
            case "CO":
            case "CL":
            case "VE":
            case "PE":
                {
                    result = Common.str_es;
                    break;
                }
            case "VN":  // 越南
                {
                    result = Common.str_vi;
                    break;
                }
            // Also reached for an empty code from a failed lookup and for any country not listed
            // above.
            default:  // 默认，翻译成简体中文
                {
                    result = Common.str_zh_CHS;
                    break;
                }
        }


        int j;
        for (j = 0; j < toLanguage.Items.Count; j++)
        {


            // Selecting the match raises toLanguage_SelectedIndexChanged, so the detected language
            // is saved and later starts take the registry branch in MainForm_Load.
            if (toLanguage.Items[j].ToString().Trim() == result.Trim())
            {
                toLanguage.SelectedIndex = j;
                return;
            }

        }

    }

    /// <summary>
    /// A synchronous web service call on the UI thread. The form does not respond until it returns.
    /// An unreachable service or no answer gives an empty code.
    /// </summary>
    string GetCountryCode()
    {
        string ret = string.Empty;
        try
        {
            Translator.com.beldanex.www.WebService1 service = new Translator.com.beldanex.www.WebService1();
            ret = service.GetCountryCode() ?? string.Empty;
        }
        catch (Exception ex)
        {
            // Errors are only written to the console, so a failed lookup is silent to the user.
            Console.WriteLine(ex.Message);
        }
        return ret;
    }

    /// <summary>
    /// 得到选定的选择的源语言编码
    /// </summary>
    /// <returns></returns>
    string GetSelSourceLanguageCode()
    {
        string sourceLanguage = string.Empty;
        // Index 0 is the automatic entry and sends an empty source code to the translator; any
        // other selection sends the combo's text as the code.
        if (fromLanguage.SelectedIndex != 0)
        {
            sourceLanguage = fromLanguage.Text.ToString();
        }
        else
        {
            sourceLanguage = string.Empty;
        }
        return sourceLanguage;
    }

    /// <summary>
    /// 点击确定按钮进行翻译
    /// </summary>
    void TranslateData()
    {
        string resultTxt = null;
        try
        {
            Translator.com.microsofttranslator.api.SoapService service = new Translator.com.microsofttranslator.api.SoapService();

            string from = GetSelSourceLanguageCode();
            // Same steps as TranslateWeb: the text box is translated with the chosen languages,
            // and the result is shown in webBrowser1 by appending it to a fixed translation page
            // address.
            resultTxt = service.Translate(appId, translateText.Text, from, toLanguage.Text.ToString(), "text/plain", "General");

            // An empty result leaves the browser unchanged.
            if (resultTxt != string.Empty)
            {
                // The result goes after the page address's '#' fragment, so it is trimmed and
                // UTF-8 URL-encoded first; for example, 'a b' becomes 'a+b'.
                string res = "http://fanyi.baidu.com/?#auto/zh/" + HttpUtility.UrlEncode(resultTxt.Trim(), Encoding.GetEncoding("utf-8"));
                webBrowser1.Navigate(res);
            }
        }
        catch (Exception ex)
        {
            // A failure from the network or the service is reported in a message box.
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// 实时翻译功能 ：定时器执行
    /// </summary>
    void TranslateWeb()
    {
        string resultTxt = null;
        try
        {
            Translator.com.microsofttranslator.api.SoapService service = new Translator.com.microsofttranslator.api.SoapService();

            string sourceLanguage = GetSelSourceLanguageCode();
            // Called from timeWork_Tick with the text just copied from IE.
            resultTxt = service.Translate(appId, translateText.Text, sourceLanguage, toLanguage.Text.ToString(), "text/plain", "General");

            if (resultTxt != string.Empty)
            {
                string res = string.Concat("http://fanyi.baidu.com/?#auto/zh/", HttpUtility.UrlEncode(resultTxt.Trim(), Encoding.GetEncoding("utf-8")));
                webBrowser1.Navigate(res);
            }
        }
        catch (Exception ex)
        {
            // Errors here also appear as a message box, even when the call came from the timer.
            MessageBox.Show(ex.Message);
        }
    }

    private void fromLanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void translateButton_Click(object sender, EventArgs e)
    {
        // Translates whatever is in the text box, whether it was typed, pasted or copied there by
        // the timer.
        TranslateData();
    }

    /// <summary>
    /// 鼠标双击到windows tray图标，打开窗口, 窗口显示在最前面
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        // Brings the hidden form back; ShowInTaskbar stays false, as it was set when the form was
        // hidden.
        this.Show();
        this.Visible = true;
        this.Invalidate();
    }

    /// <summary>
    /// 文本框右键菜单 》粘贴 ,在窗口中粘贴剪切板的内容
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Paste_Click(object sender, EventArgs e)
    {
        // Only text clipboard data is used. Other formats leave the box unchanged, and pasting
        // does not start a translation.
        System.Windows.Forms.IDataObject iClip = System.Windows.Forms.Clipboard.GetDataObject();
        if (iClip.GetDataPresent(System.Windows.Forms.DataFormats.Text))
        {
            translateText.Text = (String)iClip.GetData(System.Windows.Forms.DataFormats.Text);
        }
    }

    /// <summary>
    /// 右键托盘菜单 》显示
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void show_Click(object sender, EventArgs e)
    {
        // Same steps as notifyIcon_MouseDoubleClick.
        this.Show();
        this.Visible = true;
        this.Invalidate();
    }

    /// <summary>
    /// 右键托盘菜单》退出 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void exit_Click(object sender, EventArgs e)
    {
        // Closes the forms with CloseReason.ApplicationExitCall, which MainForm_FormClosing does
        // not cancel.
        System.Windows.Forms.Application.Exit();
    }

    /// <summary>
    /// 右键托盘菜单 》关于我们
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void aboutus_Click(object sender, EventArgs e)
    {
        // The address is opened by the system's default handler.
        Process.Start("http://www.talrador.com/new/show-5-1.html");
    }

    /// <summary>
    /// 右键托盘菜单 》企业版 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void EnterpriseVersion_Click(object sender, EventArgs e)
    {
        Process.Start("http://www.talrador.com/new/class-2-34.html");
    }

    /// <summary>
    /// 右键托盘菜单 》翻译插件 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Translating_Click(object sender, EventArgs e)
    {
        Process.Start("http://www.talrador.com/new/product.html");

    }

    /// <summary>
    /// 右键托盘菜单 》PHP多线程下载工具 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PHPDoThreads_Click(object sender, EventArgs e)
    {
        Process.Start("http://www.talrador.com/new/tools-0-2-3-8-18.html");
    }

    private void toLanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Runs for user changes and for programmatic selection at load, so every selected target
        // is persisted.
        RegistryHelper.SaveSetting("target_lang", toLanguage.Text.ToString());
        this.targetLanguage = toLanguage.Text.ToString();
    }

    private void bannerBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
        // A completed http or https page in the banner is opened in the default external handler,
        // unless it is blank, the C: drive root, or an address containing either excluded host
        // fragment. The initial about:blank load is therefore skipped.
        if (!e.Url.AbsoluteUri.Equals("about:blank") && !e.Url.AbsoluteUri.Contains("baidu") && !e.Url.AbsoluteUri.Equals("file:///C:/") && !e.Url.AbsoluteUri.Contains("talrador.com")
            && (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps))
        {
            Process.Start(e.Url.ToString());
        }



    }
}
