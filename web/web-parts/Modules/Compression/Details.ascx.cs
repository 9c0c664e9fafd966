/*
 * Shows and saves the settings of a Compression object. On first load it copies the dynamic and
 * static flags into checkboxes; when the query string has no siteID, it also copies the minimum
 * file size, disk limit and cache directory into the static-compression fieldset. Before each
 * render, the size and disk text boxes become read-only when their checkboxes are cleared, and the
 * warning placeholder follows the dynamic checkbox. OK builds a fresh Compression, validates the
 * server-level values and saves it inside ActionWithErrorHandling.
 */
using System;
using System.Collections.Generic;

using System.Web.UI;
using System.Web.UI.WebControls;


public partial class web_parts_Modules_Compression_Details : WebPartUserControl
{
	protected void Page_Load (object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			Compression cmp = new Compression ();

			cbEnableDynamic.Checked = cmp.EnableDynamicCompression;
			cbEnableStatic.Checked = cmp.EnableStaticCompression;

			// Static compression settings are only shown at server level, not for a single site
			fldStaticCompression.Visible = (Request.QueryString["siteID"] == null);

			if (fldStaticCompression.Visible)
			{
				tbCompressLargerThan.Text = cmp.MinFileSizeForCompression.ToString ();
				tbAppPoolLimit.Text = cmp.MaxDiskSpaceUsage.ToString ();
				tbCacheDirectory.Text = cmp.CacheDirectory;

				// A minimum size of 0 is read as "no size limit", so the checkbox is checked only
				// for a positive value: 2700 checks it, 0 clears it.
				cbOnlyCompress.Checked = cmp.MinFileSizeForCompression > 0;
				cbPerAppPool.Checked = cmp.DoDiskSpaceLimiting;
			}
		}
	}

	protected void Page_PreRender (object sender, EventArgs e)
	{
		// PreRender runs after the postback events, so the read-only state matches the checkbox as
		// cbOnlyCompress_CheckedChanged left it.
		if (cbOnlyCompress.Checked)
		{
			if (tbCompressLargerThan.Attributes ["readonly"] != null)
				tbCompressLargerThan.Attributes.Remove ("readonly");
		}
		else
		{
			tbCompressLargerThan.Attributes.Add ("readonly", "readonly");
		}

		if (cbPerAppPool.Checked)
		{
			if (tbAppPoolLimit.Attributes ["readonly"] != null)
				tbAppPoolLimit.Attributes.Remove ("readonly");
		}
		else
		{
			tbAppPoolLimit.Attributes.Add ("readonly", "readonly");
		}

		phWarning.Visible = cbEnableDynamic.Checked;
	}

	protected void linkBtnCacheDirectory_Click (object sender, EventArgs e)
	{
		DirectoryBrowser.CallerType = "Compression";

		OpenModal ("ModalDirectoryBrowser", "modal-directory-browser", "");
	}

	protected void btnOK_Click (object sender, EventArgs e)
	{
		bool enableDynamic = cbEnableDynamic.Checked;
		bool enableStatic = cbEnableStatic.Checked;

		Compression cmp = new Compression ();

		cmp.EnableDynamicCompression = enableDynamic;
		cmp.EnableStaticCompression = enableStatic;

		// This repeats the siteID test from Page_Load. At site level only the two enable flags are
		// assigned before saving.
		if (Request.QueryString ["siteID"] == null)
		{
			long _minFileSizeForCompression = -1;
			long _maxDiskSpaceUsage = -1;
			bool success; 

			success = Int64.TryParse (tbCompressLargerThan.Text.Trim (), out _minFileSizeForCompression);
			// The text is parsed as long so values beyond the allowed range are caught. For
			// example, "5000000000" parses but is above UInt32.MaxValue, so an alert is shown and
			// nothing is saved.
			if (
				(!success)
				||
				(_minFileSizeForCompression < 0)
				||
				(_minFileSizeForCompression > UInt32.MaxValue)
			)
			{
				Alert ("Value for [Only compress files larger than...] must be between 0 and " + UInt32.MaxValue, "Application Message");
				return;
			}

			success = Int64.TryParse (tbAppPoolLimit.Text.Trim (), out _maxDiskSpaceUsage);
			// The disk limit uses the narrower Int32 range.
			if (
				(!success)
				||
				(_maxDiskSpaceUsage < 0)
				||
				(_maxDiskSpaceUsage > Int32.MaxValue)
			)
			{
				Alert ("Value for [Per application pool...] must be between 0 and " + Int32.MaxValue, "Application Message");
				return;
			}

			string cacheDirectory = tbCacheDirectory.Text.Trim ();

			cmp.CacheDirectory = cacheDirectory;
			cmp.DoDiskSpaceLimiting = cbPerAppPool.Checked;
			cmp.MinFileSizeForCompression = _minFileSizeForCompression;
			cmp.MaxDiskSpaceUsage = _maxDiskSpaceUsage;
		}

		ActionWithErrorHandling (delegate
		{
			cmp.Save ();

			Alert ("Compression configuration changes saved", "Application Message");
		});
	}
	protected void cbOnlyCompress_CheckedChanged(object sender, EventArgs e)
	{
		if (!cbOnlyCompress.Checked)
		{
			// The typed size is kept in ViewState before the box is set to "0", so rechecking
			// restores it. If nothing was kept, the current text stays.
			ViewState ["onlyCompress"] = tbCompressLargerThan.Text.Trim ();
			tbCompressLargerThan.Text = "0";
		}
		else
		{
			if (ViewState ["onlyCompress"] != null)
				tbCompressLargerThan.Text = ViewState ["onlyCompress"].ToString ();
		}
	}
	protected void cbPerAppPool_CheckedChanged(object sender, EventArgs e)
	{

	}
}
