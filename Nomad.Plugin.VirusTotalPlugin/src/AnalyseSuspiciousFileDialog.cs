/*
 * Shows a modeless dialog with the VirusTotalClient report for one file, and lets the user request
 * a rescan or upload the file. AnalyseFile shows the dialog and queues AnalyseFileCallback on the
 * thread pool. That callback gets the file's MD5, fetches the report and passes it back to the UI
 * thread through BeginInvoke. The Scan and Rescan buttons queue their own callbacks, which record
 * the returned permalink in the static _RescanCache. Background work polls the form's Visible
 * flag, so closing the dialog stops hashing and uploading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Nomad.Commons.Controls;
using Nomad.Commons.IO;
using Nomad.FileSystem.Property;
using Nomad.FileSystem.Virtual;
using Nomad.Plugin.VirusTotalPlugin.Properties;
using Nomad.Shared.Dialogs;

namespace Nomad.Plugin.VirusTotalPlugin
{
 public class AnalyseSuspiciousFileDialog : DialogBase
 {
  /// <summary>
  /// Block size in bytes for each read while hashing: 60 * 1024 = 61440.
  /// </summary>
  private const int StreamBufferSize = 60 * 1024;
  /// <summary>
  /// Shared by every dialog instance and written from thread-pool callbacks, so all access is under
  /// a lock on the dictionary itself. Keys are file MD5 values held as Guids; values are permalinks
  /// of scans queued in this process.
  /// </summary>
  private static Dictionary<Guid, Uri> _RescanCache = new Dictionary<Guid, Uri>();

  public AnalyseSuspiciousFileDialog()
  {
   this.InitializeComponent();
  }

  private void AnalyseSuspiciousFileDialog_Shown(object sender, EventArgs e)
  {
   this.ActiveControl = this.btnClose;
  }

  private void btnClose_Click(object sender, EventArgs e)
  {
   this.Close();
  }

  private void lblCheckResult_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
  {
   try
   {
    // Both link labels use this handler; their Tag holds the Uri assigned in ShowAnalyseResult or
    // ShowRescanResult.
    PathHelper.StartUri(((Uri)((Control)sender).Tag).ToString());
   }
   catch (Win32Exception ex)
   {
    MessageDialog.Show(this, ex.Message, Resources.sCaptionError, MessageDialog.ButtonsOk, MessageBoxIcon.Hand);
   }
  }

  private void SuspendDialogLayout()
  {
   this.SuspendLayout();
   this.tlpBack.SuspendLayout();
  }

  private void ResumeDialogLayout()
  {
   this.tlpBack.ResumeLayout();
   this.ResumeLayout();

   // Recomputed after visibility changes so the window grows or shrinks to fit whichever labels
   // are now shown.
   this.Size = this.GetPreferredSize(this.Size);
  }

  /// <summary>
  /// Resets every result-dependent control, so each result view starts from the same blank state.
  /// </summary>
  private void HideControls()
  {
   this.lblWait.Visible = false;
   this.lblDetectionRatio.Visible = false;
   this.lblReportDetails.Visible = false;
   this.lblQueuedReportDetails.Visible = false;
   this.lblFileNotScanned.Visible = false;
   this.lblQuoteExceeded.Visible = false;
   this.btnScan.Visible = false;
   this.btnRescan.Visible = false;
  }

  private void ShowAnalyseResult(ScanReport analyseResult)
  {
   Uri rescanCacheEntry;
   // Converted to a Guid so it matches the keys the scan and rescan callbacks write into
   // _RescanCache.
   Guid fileId = new Guid(analyseResult.Resource);

   this.SuspendDialogLayout();
   this.HideControls();

   // Response code 1 is handled as an existing report; any other code goes to the not-scanned
   // branch.
   if (analyseResult.ResponseCode == 1)
   {
    // Integer division: with Total 60, Total / 4 is 15, so 16 or more positives show the hand icon
    // and 2 to 15 show a warning. With 0 or 1, the Information icon set in AnalyseFile stays.
    if (analyseResult.Positives > analyseResult.Total / 4)
    {
     this.pictureBox.Image = SystemIcons.Hand.ToBitmap();
    }
    else if (analyseResult.Positives > 1)
    {
     this.pictureBox.Image = SystemIcons.Warning.ToBitmap();
    }

    this.lblDetectionRatio.Text = string.Format(this.lblDetectionRatio.Text, analyseResult.Positives, analyseResult.Total, analyseResult.ScanDate);
    this.lblDetectionRatio.Visible = true;

    TimeSpan timeDiff = DateTime.Now.Subtract(analyseResult.ScanDate);
    // Truncated, so 23.9 hours counts as 23 and still falls under the 24-hour limit.
    int scanHoursDiff = (int)Math.Truncate(timeDiff.TotalHours);

    lock (_RescanCache)
    {
     // A cached queued scan is dropped once the report is under 24 hours old, and the normal
     // report link is shown. If the report is older, the queued link stays in use.
     if (_RescanCache.TryGetValue(fileId, out rescanCacheEntry) && scanHoursDiff < 24)
     {
      _RescanCache.Remove(fileId);
      rescanCacheEntry = null;
     }
    }

    if (rescanCacheEntry == null)
    {
     this.lblReportDetails.ParseLinks();
     this.lblReportDetails.Tag = analyseResult.PermaLink;
     this.lblReportDetails.Visible = true;
     // btnRescan_Click reads this Guid back from the Tag.
     this.btnRescan.Tag = fileId;
     // A rescan is offered only for reports 24 hours old or older.
     this.btnRescan.Visible = scanHoursDiff >= 24;
    }
    else
    {
     this.lblQueuedReportDetails.ParseLinks();
     this.lblQueuedReportDetails.Tag = rescanCacheEntry;
     this.lblQueuedReportDetails.Visible = true;
    }
   }
   else
   {
    lock (_RescanCache)
    {
     // With no report, a file already uploaded in this process shows its queued link instead of
     // offering another scan.
     if (_RescanCache.TryGetValue(fileId, out rescanCacheEntry))
     {
      this.lblQueuedReportDetails.ParseLinks();
      this.lblQueuedReportDetails.Tag = rescanCacheEntry;
      this.lblQueuedReportDetails.Visible = true;
     }
     else
     {
      this.lblFileNotScanned.Visible = true;
      this.btnScan.Visible = true;
     }
    }
   }

   this.ResumeDialogLayout();

   // Flashes the taskbar button because the result arrives asynchronously, possibly while the
   // dialog is in the background.
   this.Flash(FormFlashStyle.Tray | FormFlashStyle.TimerNoFG, 3);
  }

  private void ShowError(Exception e)
  {
   this.SuspendDialogLayout();
   this.HideControls();

   // A quota error shows only its fixed label; any other error puts its message in lblWait.
   if (e is VirusTotalQuotaExceededException)
   {
    this.lblQuoteExceeded.Visible = true;
   }
   else
   {
    this.lblWait.Text = e.Message;
    this.lblWait.Visible = true;
    // Network and not-supported errors get a warning icon; everything else gets the error icon.
    this.pictureBox.Image = (e is NotSupportedException || e is WebException ? SystemIcons.Warning : SystemIcons.Error).ToBitmap();
   }

   this.ResumeDialogLayout();

   this.Flash(FormFlashStyle.Tray | FormFlashStyle.TimerNoFG, 3);
  }

  /// <summary>
  /// Shared by the rescan and scan paths, since both return a ScanResult whose permalink points to
  /// the queued analysis.
  /// </summary>
  private void ShowRescanResult(ScanResult analyseResult)
  {
   this.SuspendDialogLayout();
   this.lblWait.Visible = false;

   this.lblQueuedReportDetails.ParseLinks();
   this.lblQueuedReportDetails.Tag = analyseResult.PermaLink;
   this.lblQueuedReportDetails.Visible = true;

   this.ResumeDialogLayout();

   this.Flash(FormFlashStyle.Tray | FormFlashStyle.TimerNoFG, 3);
  }

  /// <summary>
  /// Runs on a thread-pool thread and changes controls only through BeginInvoke. Reading Visible
  /// and IsHandleCreated is used to notice that the dialog has closed.
  /// </summary>
  private static void AnalyseFileCallback(object state)
  {
   Tuple<AnalyseSuspiciousFileDialog, IVirtualFile, IFileSystemManager> analyseState = (Tuple<AnalyseSuspiciousFileDialog, IVirtualFile, IFileSystemManager>)state;
   AnalyseSuspiciousFileDialog parentForm = analyseState.Item1;
   IVirtualFile file = analyseState.Item2;
   IFileSystemManager manager = analyseState.Item3;

   try
   {
    byte[] hash;

    // A precomputed MD5 from the file system avoids reading the whole file.
    if (file.GetPropertyAvailability(VirtualProperty.Md5Hash) == PropertyAvailability.Available)
    {
     hash = (byte[])file[VirtualProperty.Md5Hash];
    }
    else
    {
     using (Stream fileStream = manager.OpenRead(file))
     using (HashAlgorithm md5Hash = MD5.Create())
     {
      using (Stream cryptoStream = new CryptoStream(fileStream, md5Hash, CryptoStreamMode.Read))
      {
       byte[] buffer = new byte[AnalyseSuspiciousFileDialog.StreamBufferSize];

       // The CryptoStream passes every byte read into the hash. Checking Visible between blocks
       // abandons hashing as soon as the dialog is closed.
       while (cryptoStream.Read(buffer, 0, buffer.Length) > 0)
       {
        if (!parentForm.Visible)
        {
         return;
        }
       }
      }

      // Read only after the crypto stream has been fully consumed and disposed, so the hash covers
      // the whole file.
      hash = md5Hash.Hash;
     }
    }

    if (parentForm.Visible)
    {
     ScanReport analyseResult = VirusTotalClient.GetReport(hash);

     // BeginInvoke needs a window handle; without one the report is dropped.
     if (parentForm.IsHandleCreated)
     {
      parentForm.BeginInvoke(new Action<ScanReport>(parentForm.ShowAnalyseResult), analyseResult);
     }
    }
   }
   catch (Exception ex)
   {
    if (parentForm.IsHandleCreated)
    {
     parentForm.BeginInvoke(new Action<Exception>(parentForm.ShowError), ex);
    }
   }
  }

  private static void RescanFileCallback(object state)
  {
   Tuple<AnalyseSuspiciousFileDialog, Guid> analyseState = (Tuple<AnalyseSuspiciousFileDialog, Guid>)state;
   AnalyseSuspiciousFileDialog parentForm = analyseState.Item1;
   Guid fileId = analyseState.Item2;

   try
   {
    ScanResult analyseResult = VirusTotalClient.Rescan(fileId);

    // Cached before the visibility check, so later analyses of the same file show the queued link
    // even if this dialog has closed.
    lock (_RescanCache)
    {
     _RescanCache[fileId] = analyseResult.PermaLink;
    }

    if (parentForm.Visible)
    {
     parentForm.BeginInvoke(new Action<ScanResult>(parentForm.ShowRescanResult), analyseResult);
    }
   }
   catch (Exception ex)
   {
    if (parentForm.IsHandleCreated)
    {
     parentForm.BeginInvoke(new Action<Exception>(parentForm.ShowError), ex);
    }
   }
  }

  private static void ScanFileCallback(object state)
  {
   Tuple<AnalyseSuspiciousFileDialog, IVirtualFile, IFileSystemManager> analyseState = (Tuple<AnalyseSuspiciousFileDialog, IVirtualFile, IFileSystemManager>)state;
   AnalyseSuspiciousFileDialog parentForm = analyseState.Item1;
   IVirtualFile file = analyseState.Item2;
   IFileSystemManager manager = analyseState.Item3;

   try
   {
    ScanResult analyseResult;

    // Read on this wrapper throws OperationCanceledException once the dialog is hidden; the
    // handler below ignores it.
    using (Stream stream = new UploadFileStream(file, manager, parentForm))
    {
     analyseResult = VirusTotalClient.Scan(file.Name, stream);
    }

    lock (_RescanCache)
    {
     // Keyed by the MD5 the service returns, so it matches the Guid built from a later report's
     // Resource.
     _RescanCache[new Guid(analyseResult.MD5)] = analyseResult.PermaLink;
    }

    if (parentForm.Visible)
    {
     parentForm.BeginInvoke(new Action<ScanResult>(parentForm.ShowRescanResult), analyseResult);
    }
   }
   catch (OperationCanceledException)
   {
    /* OK, do nothing */
   }
   catch (Exception ex)
   {
    if (parentForm.IsHandleCreated)
    {
     parentForm.BeginInvoke(new Action<Exception>(parentForm.ShowError), ex);
    }
   }
  }

  /// <summary>
  /// Public entry point. btnScan's Tag keeps the file and manager so btnScan_Click can start an
  /// upload later.
  /// </summary>
  public static void AnalyseFile(IVirtualFile file, IFileSystemManager manager)
  {
   AnalyseSuspiciousFileDialog dialog = new AnalyseSuspiciousFileDialog();

   dialog.btnScan.Tag = Tuple.Create(file, manager);
   dialog.lblScanReport.Text = string.Format(dialog.lblScanReport.Text, file.Name);
   dialog.pictureBox.Image = SystemIcons.Information.ToBitmap();

   dialog.Show();
   ThreadPool.QueueUserWorkItem(AnalyseFileCallback, Tuple.Create(dialog, file, manager));
  }

  private void btnRescan_Click(object sender, EventArgs e)
  {
   this.SuspendDialogLayout();
   this.btnRescan.Enabled = false;
   this.lblReportDetails.Visible = false;
   this.lblWait.Visible = true;
   this.ResumeDialogLayout();

   // The Guid comes from the Tag set in ShowAnalyseResult.
   ThreadPool.QueueUserWorkItem(RescanFileCallback, Tuple.Create(this, (Guid)((Button)sender).Tag));
  }

  private void btnScan_Click(object sender, EventArgs e)
  {
   // This Tag was set in AnalyseFile.
   Tuple<IVirtualFile, IFileSystemManager> analyseState = (Tuple<IVirtualFile, IFileSystemManager>)((Button)sender).Tag;

   this.SuspendDialogLayout();
   this.btnScan.Enabled = false;
   this.lblFileNotScanned.Visible = false;
   this.lblWait.Visible = true;
   this.ResumeDialogLayout();

   ThreadPool.QueueUserWorkItem(ScanFileCallback, Tuple.Create(this, analyseState.Item1, analyseState.Item2));
  }

  protected override void Dispose(bool disposing)
  {
   if (disposing && (this.components != null))
   {
    this.components.Dispose();
   }

   base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
   ComponentResourceManager resources = new ComponentResourceManager(typeof(AnalyseSuspiciousFileDialog));
   this.tlpBack = new TableLayoutPanel();
   this.lblReportDetails = new LinkLabel();
   this.pictureBox = new PictureBox();
   this.lblScanReport = new Label();
   this.lblDetectionRatio = new Label();
   this.lblFileNotScanned = new Label();
   this.lblQuoteExceeded = new Label();
   this.lblWait = new Label();
   this.lblQueuedReportDetails = new LinkLabel();
   this.bvlButtons = new Bevel();
   this.tlpButtons = new TableLayoutPanel();
   this.btnClose = new Button();
   this.btnRescan = new Button();
   this.btnScan = new Button();
   this.tlpBack.SuspendLayout();
   ((ISupportInitialize)this.pictureBox).BeginInit();
   this.tlpButtons.SuspendLayout();
   this.SuspendLayout();

   resources.ApplyResources(this.tlpBack, "tlpBack");
   this.tlpBack.Controls.Add(this.lblReportDetails, 1, 2);
   this.tlpBack.Controls.Add(this.pictureBox, 0, 0);
   this.tlpBack.Controls.Add(this.lblScanReport, 1, 0);
   this.tlpBack.Controls.Add(this.lblDetectionRatio, 1, 1);
   this.tlpBack.Controls.Add(this.lblFileNotScanned, 1, 5);
   this.tlpBack.Controls.Add(this.lblQuoteExceeded, 1, 6);
   this.tlpBack.Controls.Add(this.lblWait, 1, 4);
   this.tlpBack.Controls.Add(this.lblQueuedReportDetails, 1, 3);
   this.tlpBack.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
   this.tlpBack.Name = "tlpBack";

   resources.ApplyResources(this.lblReportDetails, "lblReportDetails");
   this.lblReportDetails.Name = "lblReportDetails";
   this.lblReportDetails.Tag = "";
   this.lblReportDetails.UseMnemonic = false;
   this.lblReportDetails.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblCheckResult_LinkClicked);

   resources.ApplyResources(this.pictureBox, "pictureBox");
   this.pictureBox.Name = "pictureBox";
   this.tlpBack.SetRowSpan(this.pictureBox, 7);
   this.pictureBox.TabStop = false;

   resources.ApplyResources(this.lblScanReport, "lblScanReport");
   this.lblScanReport.Name = "lblScanReport";

   resources.ApplyResources(this.lblDetectionRatio, "lblDetectionRatio");
   this.lblDetectionRatio.Name = "lblDetectionRatio";

   resources.ApplyResources(this.lblFileNotScanned, "lblFileNotScanned");
   this.lblFileNotScanned.Name = "lblFileNotScanned";

   resources.ApplyResources(this.lblQuoteExceeded, "lblQuoteExceeded");
   this.lblQuoteExceeded.Name = "lblQuoteExceeded";

   resources.ApplyResources(this.lblWait, "lblWait");
   this.lblWait.Name = "lblWait";

   resources.ApplyResources(this.lblQueuedReportDetails, "lblQueuedReportDetails");
   this.lblQueuedReportDetails.Name = "lblQueuedReportDetails";
   this.lblQueuedReportDetails.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblCheckResult_LinkClicked);

   resources.ApplyResources(this.bvlButtons, "bvlButtons");
   this.bvlButtons.ForeColor = SystemColors.ControlDarkDark;
   this.bvlButtons.Name = "bvlButtons";
   this.bvlButtons.Sides = Border3DSide.Top;
   this.bvlButtons.Style = Border3DStyle.Flat;

   resources.ApplyResources(this.tlpButtons, "tlpButtons");
   this.tlpButtons.Controls.Add(this.btnClose, 3, 0);
   this.tlpButtons.Controls.Add(this.btnRescan, 2, 0);
   this.tlpButtons.Controls.Add(this.btnScan, 1, 0);
   this.tlpButtons.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
   this.tlpButtons.Name = "tlpButtons";

   resources.ApplyResources(this.btnClose, "btnClose");
   this.btnClose.DialogResult = DialogResult.Cancel;
   this.btnClose.Name = "btnClose";
   this.btnClose.UseVisualStyleBackColor = true;
   this.btnClose.Click += new EventHandler(this.btnClose_Click);

   resources.ApplyResources(this.btnRescan, "btnRescan");
   this.btnRescan.Name = "btnRescan";
   this.btnRescan.UseVisualStyleBackColor = true;
   this.btnRescan.Click += new EventHandler(this.btnRescan_Click);

   resources.ApplyResources(this.btnScan, "btnScan");
   this.btnScan.Name = "btnScan";
   this.btnScan.UseVisualStyleBackColor = true;
   this.btnScan.Click += new EventHandler(this.btnScan_Click);

   this.AcceptButton = this.btnClose;
   resources.ApplyResources(this, "$this");
   this.AutoScaleMode = AutoScaleMode.Font;
   this.CancelButton = this.btnClose;
   this.Controls.Add(this.tlpButtons);
   this.Controls.Add(this.bvlButtons);
   this.Controls.Add(this.tlpBack);
   this.MaximizeBox = false;
   this.MinimizeBox = false;
   this.Name = "AnalyseSuspiciousFileDialog";
   this.ShowIcon = false;
   this.Shown += new EventHandler(this.AnalyseSuspiciousFileDialog_Shown);
   this.tlpBack.ResumeLayout(false);
   this.tlpBack.PerformLayout();
   ((ISupportInitialize)this.pictureBox).EndInit();
   this.tlpButtons.ResumeLayout(false);
   this.tlpButtons.PerformLayout();
   this.ResumeLayout(false);
   this.PerformLayout();
  }

  private IContainer components;
  private TableLayoutPanel tlpBack;
  private Bevel bvlButtons;
  private TableLayoutPanel tlpButtons;
  private Button btnClose;
  private PictureBox pictureBox;
  private LinkLabel lblReportDetails;
  private Label lblScanReport;
  private Label lblDetectionRatio;
  private Label lblFileNotScanned;
  private Label lblQuoteExceeded;
  private Label lblWait;
  private Button btnRescan;
  private LinkLabel lblQueuedReportDetails;
  private Button btnScan;

  /// <summary>
  /// Wraps the manager's read stream for uploading. It cancels reads once the owning form is hidden
  /// and can report a length from the file's Size property when the stream cannot seek.
  /// </summary>
  private class UploadFileStream : CustomStreamWrapper
  {
   private Form _ParentForm;
   private IVirtualFile _ItemFile;
   private Stream _FileStream;

   protected override Stream BaseStream
   {
    get
    {
     if (_FileStream == null)
     {
      // _FileStream is null only after Dispose, so base-stream access then fails as disposed.
      throw new ObjectDisposedException("UploadFileStream");
     }

     return _FileStream;
    }
   }

   public UploadFileStream(IVirtualFile file, IFileSystemManager manager, Form parentForm)
   {
    _ItemFile = file;
    _ParentForm = parentForm;
    _FileStream = manager.OpenRead(file);
   }

   protected override void Dispose(bool disposing)
   {
    // Clearing the fields after closing makes any later Read throw ObjectDisposedException.
    base.Dispose(disposing);

    if (_FileStream != null)
    {
     _FileStream.Close();
    }

    _FileStream = null;
    _ItemFile = null;
    _ParentForm = null;
   }

   public override int Read(byte[] buffer, int offset, int count)
   {
    if (_ParentForm == null)
    {
     throw new ObjectDisposedException("UploadFileStream");
    }
    else if (!_ParentForm.Visible)
    {
     throw new OperationCanceledException();
    }

    return base.Read(buffer, offset, count);
   }

   public override bool CanSeek
   {
    get
    {
     // Claims seekability when only the Size property is known, so Length below can still answer
     // for a forward-only stream.
     return base.CanSeek || _ItemFile.IsPropertyAvailable(VirtualProperty.Size);
    }
   }

   public override long Length
   {
    get
    {
     // The stream's own length wins; if it cannot seek, Size is used, and if neither is available
     // NotSupportedException is thrown.
     if (base.CanSeek)
     {
      return base.Length;
     }
     else if (_ItemFile.IsPropertyAvailable(VirtualProperty.Size))
     {
      return Convert.ToInt64(_ItemFile[VirtualProperty.Size]);
     }
     else
     {
      throw new NotSupportedException();
     }
    }
   }
  }
 }
}
