using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using RichTextFormat.Log;
using DSS.DssFormat;


namespace RichTextFormat
{
	/// <summary>
	/// This class inserts bookmarks to RTF text based on information from an IDX.
	/// </summary>
	public class RichTextDocumentBuilder
	{
		/// <summary>
		/// Builds a bookmarked copy of the RTF from the IDX by character position, without a
		/// template insertion point. Unlike ExtractTimeDataFromIDX, a blank format string is an
		/// error here rather than being replaced by a default. Every failure after the RTF is found
		/// to exist leaves the source RTF copied to the output path. An exception is the one case
		/// that skips that copy and returns ErrUnknown.
		/// </summary>
		public ResultCode BuildRtfFromIDX(string strInRtfFile, string strInIdxFile, string strOutputRTFFile, string strBmLabelFormatString)
		{
			// Stays ErrUnknown if an exception is thrown before Pass1 returns, so callers see
			// ErrUnknown rather than Success.
			ResultCode ret = ResultCode.ErrUnknown;
			try
			{
				if (!File.Exists(strInRtfFile))
				{
					return ResultCode.ErrFileNotFound;
				}

				// A missing IDX is still reported as ErrFileNotFound, but the output path receives
				// an unchanged copy of the RTF so downstream steps find a file.
				if (!File.Exists(strInIdxFile))
				{
					// set the value to the out both the source (default file)
					CopyFile(strInRtfFile, strOutputRTFFile);
					return ResultCode.ErrFileNotFound;
				}

				// Retrieve the encoding for the RTF and IDX files.
				System.Text.Encoding encoding = GetEncodingFromIDXFile(strInIdxFile);

				// A null format string throws here and ends up in the catch block with ErrUnknown,
				// not ErrFormatStringNull.
				if (strBmLabelFormatString.Trim().Length == 0)
				{
					// set the value to the out both the source (default file)
					CopyFile(strInRtfFile, strOutputRTFFile);
					return ResultCode.ErrFormatStringNull;
				}

				// The IDX encoding is also used to read the RTF. It may be null if the IDX header
				// could not be parsed.
				RichTextDocument document = RichTextDocument.CreateFromFile(strInRtfFile, encoding);
				if (document == null)
				{
					// set the value to the out both the source (default file)
					CopyFile(strInRtfFile, strOutputRTFFile);
					return ResultCode.ErrInvalidDocumentObject;
				}

				DNSIDX.IDXDocument idxDocument;
				idxDocument = DNSIDX.IDXDocument.CreateFromFile(strInIdxFile, true, encoding);
				if (idxDocument == null)
				{
					// set the value to the out both the source (default file)
					CopyFile(strInRtfFile, strOutputRTFFile);
					return ResultCode.ErrInvalidDocumentObject;
				}

				// Pass1 saves the output itself. The copy below overwrites that output whenever
				// Pass1 did not report Success.
				ret = BuildRtfFromIDX_Pass1(document, idxDocument, strOutputRTFFile, strBmLabelFormatString, encoding);

				if (ret != ResultCode.Success)
				{
					// set the value to the out both the source (default file)
					CopyFile(strInRtfFile, strOutputRTFFile);
				}
			}
			catch (Exception e)
			{
				VRLog.Output(VRLog.LogType.Error, "Richtextdocumentbuilder", "BuildRtfFromIDX", e.Message);
			}
			return ret;
		}

		/// <summary>
		/// Locates the given label within the text tokens of the document, removes
		/// the label text and returns the node at which new content can be inserted.
		/// </summary>
		/// <param name="document">The RichTextDocument object in which the label is searched.</param>
		/// <param name="strNodeInsertionPointLabel">The label that marks the insertion point.</param>
		/// <returns>The insertion point node, or null if the label was not found.</returns>
		private RichTextTreeNode PrepareNodeInsertionPoint(RichTextDocument document, string strNodeInsertionPointLabel)
		{
			RichTextTreeNode nodeInsertionPoint = null;

			RichTextTreeNode nodeMatchStart, nodeMatchEnd;
			TokenLocateResult tkStart = new TokenLocateResult(-1, -1);
			TokenLocateResult tkEnd = new TokenLocateResult(-1, -1);

			document.TextTokens.SearchTextTokenEx(0, strNodeInsertionPointLabel, ref tkStart, ref tkEnd);

			// Both ends must be found. A partial match leaves the document untouched and returns
			// null.
			if ((tkStart.TokenIndex != -1) && (tkEnd.TokenIndex != -1))
			{
				nodeMatchStart = document.TextTokens[tkStart.TokenIndex];
				nodeMatchEnd = document.TextTokens[tkEnd.TokenIndex];

				if (nodeMatchStart != nodeMatchEnd)
				{
					// Get the prefix part of the start node before the label and assign this back to the node.
					nodeMatchStart.NodeText = nodeMatchStart.NodeText.Substring(0, tkStart.Offset);

					// Get the suffix part of the start node after the label and assign this back to the node.
					string strTemp = nodeMatchEnd.NodeText;
					nodeMatchEnd.NodeText = nodeMatchEnd.NodeText.Substring(tkEnd.Offset, nodeMatchEnd.NodeText.Length - tkEnd.Offset - 1);

					// If the match node is not the last character in the existing string, split the node.
					if (tkEnd.Offset < (strTemp.Length - 1))
					{
						nodeMatchEnd.Split(tkEnd.Offset);
					}
				}
				else
				{
					// Replace the existing TextNode with the truncated string.
					nodeMatchStart.NodeText = nodeMatchStart.NodeText.Substring(0, tkStart.Offset);
				}

				// New content is meant to go after this node, which now holds what followed the
				// label.
				nodeInsertionPoint = nodeMatchEnd;
			}

			return nodeInsertionPoint;
		}

		/// <summary>
		/// Processes the metadata and assigns it to template fields
		/// </summary>
		/// <param name="richTextDoc">Rich text document to be processed.</param>
		/// <param name="tags">The DORVETRO metadata to be inserted.</param>
		private void ProcessTemplateFields(RichTextDocument richTextDoc, DORVETROTags tags)
		{
			try
			{
				if (tags == null) return;

				TemplateFieldManager templateFieldManager = new TemplateFieldManager(richTextDoc);
				
				if (tags.FileName != null && tags.FileName != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[FILE_NAME]", tags.FileName));
				}
				if (tags.AuthorID != null && tags.AuthorID != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[AUTHOR_ID]", tags.AuthorID));
				}
				if (tags.WorktypeID != null && tags.WorktypeID != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[WORKTYPE_ID]", tags.WorktypeID));
				}
				if (tags.OptionItemName1 != null && tags.OptionItemName1 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_NAME_1]", tags.OptionItemName1));
				}
				if (tags.OptionItemName2 != null && tags.OptionItemName2 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_NAME_2]", tags.OptionItemName2));
				}
				if (tags.OptionItemName3 != null && tags.OptionItemName3 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_NAME_3]", tags.OptionItemName3));
				}
				if (tags.OptionItemName4 != null && tags.OptionItemName4 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_NAME_4]", tags.OptionItemName4));
				}
				if (tags.OptionItemName5 != null && tags.OptionItemName5 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_NAME_5]", tags.OptionItemName5));
				}
				if (tags.OptionItemName6 != null && tags.OptionItemName6 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_NAME_6]", tags.OptionItemName6));
				}
				if (tags.OptionItemName7 != null && tags.OptionItemName7 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_NAME_7]", tags.OptionItemName7));
				}
				if (tags.OptionItemName8 != null && tags.OptionItemName8 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_NAME_8]", tags.OptionItemName8));
				}
				if (tags.OptionItemName9 != null && tags.OptionItemName9 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_NAME_9]", tags.OptionItemName9));
				}
				if (tags.OptionItemName10 != null && tags.OptionItemName10 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_NAME_10]", tags.OptionItemName10));
				}
				if (tags.OptionItemValue1 != null && tags.OptionItemValue1 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_VALUE_1]", tags.OptionItemValue1));
				}
				if (tags.OptionItemValue2 != null && tags.OptionItemValue2 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_VALUE_2]", tags.OptionItemValue2));
				}
				if (tags.OptionItemValue3 != null && tags.OptionItemValue3 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_VALUE_3]", tags.OptionItemValue3));
				}
				if (tags.OptionItemValue4 != null && tags.OptionItemValue4 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_VALUE_4]", tags.OptionItemValue4));
				}
				if (tags.OptionItemValue5 != null && tags.OptionItemValue5 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_VALUE_5]", tags.OptionItemValue5));
				}
				if (tags.OptionItemValue6 != null && tags.OptionItemValue6 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_VALUE_6]", tags.OptionItemValue6));
				}
				if (tags.OptionItemValue7 != null && tags.OptionItemValue7 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_VALUE_7]", tags.OptionItemValue7));
				}
				if (tags.OptionItemValue8 != null && tags.OptionItemValue8 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_VALUE_8]", tags.OptionItemValue8));
				}
				if (tags.OptionItemValue9 != null && tags.OptionItemValue9 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_VALUE_9]", tags.OptionItemValue9));
				}
				if (tags.OptionItemValue10 != null && tags.OptionItemValue10 != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[OPTION_ITEM_VALUE_10]", tags.OptionItemValue10));
				}
				if (tags.Comment != null && tags.Comment != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[COMMENT]", tags.Comment));
				}
				if (tags.Priority != null && tags.Priority != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[PRIORITY]", tags.Priority));
				}
				// Only levels 0 to 15 are written. Any other value leaves [PRIORITY_LEVEL] in
				// place.
				if ((tags.PriorityLevel >= 0) && (tags.PriorityLevel < 16))
				{
					templateFieldManager.Add(new TemplateField("[PRIORITY_LEVEL]", tags.PriorityLevel.ToString()));
				}
				// Accepts 1 to 99999999, which is at most eight digits. Zero or negative job
				// numbers count as unset.
				if ((tags.JobNumber > 0) && (tags.JobNumber <= 99999999))
				{
					templateFieldManager.Add(new TemplateField("[JOB_NUMBER]", tags.JobNumber.ToString()));
				}
				// A date equal to default(DateTime) comes back from FormatDateTime as an empty
				// string, and its field is skipped.
				DateTime d1 = tags.CreateDate;
				string createDateAndTime = FormatDateTime(tags.CreateDate);
				if (createDateAndTime.Length != 0)
				{
					templateFieldManager.Add(new TemplateField("[CREATED_DATE_TIME]", createDateAndTime));
				}
				DateTime d2 = tags.CompletedDate;
				string completedDateAndTime = FormatDateTime(tags.CompletedDate);
				if (completedDateAndTime.Length != 0)
				{
					templateFieldManager.Add(new TemplateField("[COMPLETED_DATE_TIME]", completedDateAndTime));
				}
				DateTime d3 = tags.DownloadDate;
				string downloadedDateAndTime = FormatDateTime(tags.DownloadDate);
				if (downloadedDateAndTime.Length != 0)
				{
					templateFieldManager.Add(new TemplateField("[DOWNLOADED_DATE_TIME]", downloadedDateAndTime));
				}
                if (tags.RecordingTime != null && tags.RecordingTime != String.Empty)
                {
                    templateFieldManager.Add(new TemplateField("[DURATION]", tags.RecordingTime));
                }
                if (tags.Sender != null && tags.Sender != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[EMAIL_FTP_SENDER]", tags.Sender));
				}
				if (tags.Receiver != null && tags.Receiver != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[EMAIL_FTP_RECEIVER]", tags.Receiver));
				}
				DateTime d4 = tags.ReceiveDate;
				string recvDateAndTime = FormatDateTime(tags.ReceiveDate);
				if (recvDateAndTime.Length != 0)
				{
					templateFieldManager.Add(new TemplateField("[EMAIL_FTP_RECEIVE_DATE_TIME]", recvDateAndTime));
				}
				DateTime d5 = tags.VRCompleted;
				string vrDateAndTime = FormatDateTime(tags.VRCompleted);
				if (vrDateAndTime.Length != 0)
				{
					templateFieldManager.Add(new TemplateField("[VR_COMPLETED_DATE_TIME]", vrDateAndTime));
				}
				if (tags.DNSVersion != null && tags.DNSVersion != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[VR_DNS_VERSION]", tags.DNSVersion));
				}
				if (tags.DNSUserProfile != null && tags.DNSUserProfile != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[VR_DNS_USER_PROFILE]", tags.DNSUserProfile));
				}
				if (tags.VRPerformedBy != null && tags.VRPerformedBy != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[VR_PERFORMED_BY]", tags.VRPerformedBy));
				}
				if (tags.DNSVocabulary != null && tags.DNSVocabulary != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[VR_DNS_VOCABULARY]", tags.DNSVocabulary));
				}
				if (tags.DictationSource != null && tags.DictationSource != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[VR_DNS_DICTATION_SOURCE]", tags.DictationSource));
				}
				if (tags.Workstation != null && tags.Workstation != String.Empty)
				{
					templateFieldManager.Add(new TemplateField("[VR_WORKSTATION]", tags.Workstation));
				}

				templateFieldManager.Update();
			}
			catch (Exception e)
			{
				VRLog.Output(VRLog.LogType.Error, "Richtextdocumentbuilder", "ProcessTemplateFields", e.Message);
			}
		}

		/// <summary>
		/// Returns an empty string for an unset date, meaning any value on 1 January 0001 whatever
		/// its time of day. Otherwise it uses the current culture's short date plus long time. For
		/// example, in en-US 5 March 2021 14:07:09 becomes "3/5/2021 2:07:09 PM". The output
		/// therefore differs between machines with different regional settings.
		/// </summary>
		private string FormatDateTime(DateTime dtDate)
		{
			string result = String.Empty;

			try
			{
				if (dtDate.Date == new DateTime().Date) return result;
				DateTimeFormatInfo dateFmt = CultureInfo.CurrentCulture.DateTimeFormat;
				result = dtDate.ToString(dateFmt.ShortDatePattern + " " + dateFmt.LongTimePattern);
			}
			catch (Exception e)
			{
				VRLog.Output(VRLog.LogType.Error, "RichTextDocumentBuilder", "FormatDateTime", e.Message);
			} 

			return result;
		}

		/// <summary>
		/// Extracts the time and position information from the IDX file and adds the 
		/// bookmark information to the Richtext document.  
		/// </summary>
		/// <param name="strTemplatePath">Template file path.</param>
		/// <param name="strIDXfilepath">IDX file path.</param>
		/// <param name="strDestinationFilePath">destination file path inserted several bookmarks</param>
		/// <param name="listVerbalComments">List of verbal comments.</param>
		/// <param name="strBmLabelFormatString">BookMark</param>
		/// <param name="strInsertionPointLabel">Insertion point label.</param>
		/// <param name="dorvetroTags">Metadata from DORVETRO database.</param>
		/// <returns>The progress of the operation.</returns>
		public ResultCode ExtractTimeDataFromIDX(
			string strTemplatePath,
			string strIDXfilepath,
			string strDestinationFilePath,
			List<DssVerbalComment> listVerbalComments,
			string strBmLabelFormatString,
			string strInsertionPointLabel,
			DORVETROTags dorvetroTags = null)
		{
			ResultCode result = ResultCode.Success;
			
			try
			{
				// With no verbal comments this is the same job as the overload without them, so it
				// delegates instead of repeating the work.
				if ((listVerbalComments == null) || (listVerbalComments.Count < 1))
				{
					return this.ExtractTimeDataFromIDX(strTemplatePath, strIDXfilepath, strDestinationFilePath, strBmLabelFormatString, strInsertionPointLabel, dorvetroTags);
				}

				DssVerbalCommentProcessor oDSSProcessor = new DssVerbalCommentProcessor();

				if (!File.Exists(strTemplatePath))
				{
					result = ResultCode.ErrFileNotFound;
					return result;
				}

				if (!File.Exists(strIDXfilepath))
				{
					// set the value to the out both the source (default file)
					CopyFile(strTemplatePath, strDestinationFilePath);
					return ResultCode.ErrFileNotFound;
				}

				// A blank format string falls back to a default that names each bookmark by token
				// start time and duration. A null string throws and is caught, returning
				// ErrUnknown.
				if (strBmLabelFormatString.Trim().Length == 0)
				{
					strBmLabelFormatString = "position_{start}_{duration}";
				}

				// A blank label falls back to the template field that marks where recognized text
				// begins.
				if (strInsertionPointLabel.Trim().Length == 0)
				{
					strInsertionPointLabel = "[VR_START_POSITION]";
				}

				// Retrieve the encoding for the RTF and IDX files.
				Encoding encoding = null;
				if (File.Exists(strIDXfilepath))
				{
					encoding = GetEncodingFromIDXFile(strIDXfilepath);
				}

				// Create the IDXDocument object into which to load the IDX document.
				DNSIDX.IDXDocument idxDocument = DNSIDX.IDXDocument.CreateFromFile(strIDXfilepath, true, false, encoding);
				if (idxDocument == null)
				{
					// set the value to the out both the source (default file)
					CopyFile(strTemplatePath, strDestinationFilePath);
					return ResultCode.ErrInvalidDocumentObject;
				}

				RichTextDocument document = RichTextDocument.CreateFromFile(strTemplatePath, encoding);
				if (document == null)
				{
					// set the value to the out both the source (default file)
					CopyFile(strTemplatePath, strDestinationFilePath);
					return ResultCode.ErrInvalidDocumentObject;
				}

				string strBmLabel = "vrsection";

				// Template fields are filled before the insertion point is located, so metadata
				// text is already in the tree when the recognized text is appended.
				if (dorvetroTags != null)
				{
					this.ProcessTemplateFields(document, dorvetroTags);
				}

				/*
				 * Create the playback info structure from the DSSDocument.  This structure 
				 * will provide the text sections and corresponding positions to enable 
				 * drilldown.
				 */
				DNSIDX.IDXPlaybackInfo piInfo = idxDocument.CreatePlaybackInfo();

				// Insert verbal comments
				oDSSProcessor.InsertVerbalComments(ref piInfo, listVerbalComments);

				if (piInfo.Tokens.Count == 0)
				{
					// set the value to the out both the source (default file)
					CopyFile(strTemplatePath, strDestinationFilePath);
					return ResultCode.ErrNoPlaybackData;
				}

				RichTextTreeNode nodeSource, nodeCrnt;
				TemplateFieldManager templateFieldManager = new TemplateFieldManager(document);

				// The insertion label is replaced by this empty text node, which becomes the
				// anchor for everything appended below. If the label is not in the template, the
				// last text token of the document is used, so the recognized text goes to the end.
				RichTextTreeNode nodeEnd = new RichTextTreeNode(RichTextNodeType.Text, "");

				if (!templateFieldManager.UpdateFieldWithNode(strInsertionPointLabel, nodeEnd))
				{
					nodeEnd = document.TextTokens[document.TextTokens.Count - 1];
				}

				DNSIDX.IDXPlaybackToken pt = piInfo.Tokens[0];

				string strBmName = strBmLabelFormatString.Replace("{start}", pt.StartTime.ToString()).
					Replace("{duration}", pt.Duration.ToString());

				RichTextBookmark bmStart, bmEnd;
				// The opening "vrsection" marker uses position 0. It is placed directly after the
				// anchor as a Start immediately followed by its End, forming an empty marker pair.
				bmStart = new RichTextBookmark(strBmLabel, 0, RichTextBookmarkType.Start);
				bmEnd = new RichTextBookmark(strBmLabel, 0, RichTextBookmarkType.End);
				nodeEnd.AddAfter(bmStart.Node);
				bmStart.Node.AddAfter(bmEnd.Node);
				// nodeCrnt is the tail of the chain. Each insertion below goes after it and then
				// moves it forward, so tokens keep their playback order.
				nodeCrnt = bmEnd.Node;

				document.Refresh();

				// Index of the last Text token, found by scanning from the end. It stays -1 when
				// there are no Text tokens, in which case the closing "vrsection" marker is added
				// after the loop.
				int nVrSectionEndTokenIndex = -1;
				bool bBmInserted = false;

				for (int i = (piInfo.Tokens.Count - 1); i >= 0; i--)
				{
					if (piInfo.Tokens[i].TokenType == DNSIDX.IDXPlaybackTokenType.Text)
					{
						nVrSectionEndTokenIndex = i;
						break;
					}
				}

				for (int i = 0; i < piInfo.Tokens.Count; i++)
				{
					if (piInfo.Tokens[i].TokenType == DNSIDX.IDXPlaybackTokenType.Text)
					{
						pt = piInfo.Tokens[i];

						// For example, a token with StartTime 1500 and Duration 320 gets the name
						// "position_1500_320" under the default format.
						strBmName = strBmLabelFormatString.Replace("{start}", pt.StartTime.ToString()).
							Replace("{duration}", pt.Duration.ToString());

						bmStart = new RichTextBookmark(strBmName, pt.StartPosition, RichTextBookmarkType.Start);
						bmEnd = new RichTextBookmark(strBmName, pt.StartPosition, RichTextBookmarkType.End);
						// The token's recognized text is inserted as new text. Each token
						// therefore becomes a bookmark pair followed by its words.
						nodeSource = new RichTextTreeNode(RichTextNodeType.Text, pt.Text);

						nodeCrnt.AddAfter(bmStart.Node);
						bmStart.Node.AddAfter(bmEnd.Node);
						bmEnd.Node.AddAfter(nodeSource);
						nodeCrnt = nodeSource;

						document.Refresh();
						// The closing "vrsection" pair goes right after the last Text token, at
						// StartPosition + Length. For example, 120 + 15 gives 135. Any NonVRText
						// tokens after it therefore fall outside the section.
						if (nVrSectionEndTokenIndex == i)
						{
							bmStart = new RichTextBookmark(strBmLabel, pt.StartPosition + pt.Length, RichTextBookmarkType.Start);
							bmEnd = new RichTextBookmark(strBmLabel, pt.StartPosition + pt.Length, RichTextBookmarkType.End);
							nodeCrnt.AddAfter(bmStart.Node);
							bmStart.Node.AddAfter(bmEnd.Node);
							nodeCrnt = bmEnd.Node;
							document.Refresh();

							bBmInserted = true;
						}
					}
					else if (piInfo.Tokens[i].TokenType == DNSIDX.IDXPlaybackTokenType.NonVRText)
					{
						pt = piInfo.Tokens[i];

						string strBmNameN = "nospeech";

						bmStart = new RichTextBookmark(strBmNameN, pt.StartPosition, RichTextBookmarkType.Start);
						bmEnd = new RichTextBookmark(strBmNameN, pt.StartPosition, RichTextBookmarkType.End);
						nodeSource = new RichTextTreeNode(RichTextNodeType.Text, pt.Text);

						nodeCrnt.AddAfter(bmStart.Node);
						bmStart.Node.AddAfter(bmEnd.Node);
						bmEnd.Node.AddAfter(nodeSource);
						nodeCrnt = nodeSource;

						document.Refresh();
					}
				}

				// Runs only when no Text token exists. pt is then the last NonVRText token, or
				// still token 0 if there were none, and the closing marker is placed after
				// whatever the chain ends with.
				if (!bBmInserted)
				{
					bmStart = new RichTextBookmark(strBmLabel, pt.StartPosition + pt.Length, RichTextBookmarkType.Start);
					bmEnd = new RichTextBookmark(strBmLabel, pt.StartPosition + pt.Length, RichTextBookmarkType.End);
					nodeCrnt.AddAfter(bmStart.Node);
					bmStart.Node.AddAfter(bmEnd.Node);
				}

				// A failed save replaces the output with the unchanged template.
				result = document.Save(strDestinationFilePath, encoding);

				if (result != ResultCode.Success)
				{
					// set the value to the out both the source (default file)
					CopyFile(strTemplatePath, strDestinationFilePath);
				}
			}
			catch (Exception e)
			{
				result = ResultCode.ErrUnknown;
				VRLog.Output(VRLog.LogType.Error, "Richtextdocumentbuilder", "ExtractTimeDataFromIDX(DssVerbalComment)", e.Message);
			}

			return result;
		}

		/// <summary>
		/// Processes the actions within the IDXPlaybackInfo to generate bookmarks within 
		/// the RTF file to mark text blocks as defined within the provided format string.
		/// </summary>
		/// <param name="strOutputRTFFile">Output RTF file</param>        
		/// <param name="strBmLabelFormatString">Bookmark label format string.</param>
		private ResultCode BuildRtfFromIDX_Pass1(RichTextDocument document, DNSIDX.IDXDocument idxDocument, string strOutputRTFFile, string strBmLabelFormatString, Encoding oEncoding)
		{
			ResultCode result = ResultCode.ErrUnknown;

			try
			{
				RichTextDocument doc = document;

				string strTextAll = doc.GetText();
				/*
				 * Create the playback info structure from the DSSDocument.  This structure 
				 * will provide the text sections and corresponding positions to enable 
				 * drilldown.
				 */
				DNSIDX.IDXPlaybackInfo piInfo = idxDocument.CreatePlaybackInfo();
				if (piInfo.Tokens.Count == 0)
				{
					return ResultCode.ErrNoPlaybackData;
				}
				string strBmLabel = "vrsection";

				int nVrSectionEndTokenIndex = -1;
				bool bBmInserted = false;
				int nPrevTextRetrieved = 0;

				for (int i = (piInfo.Tokens.Count - 1); i >= 0; i--)
				{
					if (piInfo.Tokens[i].TokenType == DNSIDX.IDXPlaybackTokenType.Text)
					{
						nVrSectionEndTokenIndex = i;
						break;
					}
				}

				DNSIDX.IDXPlaybackToken pt = null;

				RichTextBookmark bmStart, bmEnd;

				nPrevTextRetrieved = 0;

				// Becomes true once the first Text token has been handled, so the section-opening
				// pair is inserted only once.
				bool iChk = false;

				for (int i = 0; i < piInfo.Tokens.Count; i++)
				{
					pt = piInfo.Tokens[i];
					nPrevTextRetrieved += pt.Length;

					if (pt.TokenType == DNSIDX.IDXPlaybackTokenType.Text)
					{
						string strBmName = strBmLabelFormatString.Replace("{start}", pt.StartTime.ToString()).Replace("{duration}", pt.Duration.ToString());

						if (!iChk)
						{
							bmStart = new RichTextBookmark(strBmLabel, pt.StartPosition, RichTextBookmarkType.Start);
							bmEnd = new RichTextBookmark(strBmLabel, pt.StartPosition, RichTextBookmarkType.End);
							// The section opener is inserted at the first Text token's position.
							// The token's own pair is then chained after its End node, so the
							// opener always comes first at that position.
							document.InsertNode(pt.StartPosition, bmStart.Node);
							bmStart.Node.AddAfter(bmEnd.Node);
							document.Refresh();

							RichTextTreeNode nodeTemp2 = bmEnd.Node;

							iChk = true;

							bmStart = new RichTextBookmark(strBmName, pt.StartPosition, RichTextBookmarkType.Start);
							bmEnd = new RichTextBookmark(strBmName, pt.StartPosition, RichTextBookmarkType.End);

							nodeTemp2.AddAfter(bmStart.Node);
							bmStart.Node.AddAfter(bmEnd.Node);
							document.Refresh();
						}
						else
						{
							bmStart = new RichTextBookmark(strBmName, pt.StartPosition, RichTextBookmarkType.Start);
							bmEnd = new RichTextBookmark(strBmName, pt.StartPosition, RichTextBookmarkType.End);
							document.InsertNode(pt.StartPosition, bmStart.Node);
							bmStart.Node.AddAfter(bmEnd.Node);
							document.Refresh();
						}

						if (nVrSectionEndTokenIndex == i)
						{
							bmStart = new RichTextBookmark(strBmLabel, pt.StartPosition, RichTextBookmarkType.Start);
							bmEnd = new RichTextBookmark(strBmLabel, pt.StartPosition, RichTextBookmarkType.End);
							// The bookmark carries StartPosition, but the node is placed at
							// StartPosition + Length, just after the last recognized token's text.
							document.InsertNode(pt.StartPosition + pt.Length, bmStart.Node);
							bmStart.Node.AddAfter(bmEnd.Node);
							document.Refresh();
						}
					}
					else if (pt.TokenType == DNSIDX.IDXPlaybackTokenType.NonVRText)
					{
						string strBmNameN = "nospeech";

						bmStart = new RichTextBookmark(strBmNameN, pt.StartPosition, RichTextBookmarkType.Start);
						bmEnd = new RichTextBookmark(strBmNameN, pt.StartPosition, RichTextBookmarkType.End);
						document.InsertNode(pt.StartPosition, bmStart.Node);
						bmStart.Node.AddAfter(bmEnd.Node);
						document.Refresh();
					}
				}

				result = doc.Save(strOutputRTFFile, oEncoding);
			}
			catch (Exception e)
			{
				VRLog.Output(VRLog.LogType.Error, "Richtextdocumentbuilder", "BuildRtfFromIDX_Pass1", e.Message);
			}

			return result;
		}

		/// <summary>
		/// Duplicates a file to a target path, overwriting any file that already exists there if so requested.
		/// </summary>
		/// <param name="srcFile"></param>
		/// <param name="destFile"></param>
		private bool CopyFile(string srcFile, string destFile)
		{
			bool ret = true;
			try
			{
				File.Copy(srcFile, destFile, true);
			}
			catch (Exception e)
			{
				VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "CopyFile", e.Message);
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Extracts the time and position information from the IDX file and adds the 
		/// bookmark information to the Richtext document.  
		/// </summary>
		/// <param name="strTemplatePath">Template file path.</param>
		/// <param name="strIDXfilepath">IDX file path.</param>
		/// <param name="strDestinationFilePath">destination file path inserted several bookmarks</param>
		/// <param name="strBmLabelFormatString">Bookmark label format string.</param>
		/// <param name="strInsertionPointLabel">Insertion point label.</param>
		/// <param name="dorvetroTags">Metadata from DORVETRO database.</param>
		public ResultCode ExtractTimeDataFromIDX(
			string strTemplatePath, 
			string strIDXfilepath, 
			string strDestinationFilePath, 
			string strBmLabelFormatString,
			string strInsertionPointLabel,
			DORVETROTags dorvetroTags = null)
		{
			ResultCode result = ResultCode.Success;

			try
			{
				if (!File.Exists(strTemplatePath))
				{
					result = ResultCode.ErrFileNotFound;
					return result;
				}

				if (!File.Exists(strIDXfilepath))
				{
					// set the value to the out both the source (default file)
					CopyFile(strTemplatePath, strDestinationFilePath);
					return ResultCode.ErrFileNotFound;
				}

				if (strBmLabelFormatString.Trim().Length == 0)
				{
					strBmLabelFormatString = "position_{start}_{duration}";
				}

				if (strInsertionPointLabel.Trim().Length == 0)
				{
					strInsertionPointLabel = "[VR_START_POSITION]";
				}

				// Retrieve the encoding for the RTF and IDX files.
				Encoding encoding = null;
				if (File.Exists(strIDXfilepath))
				{
					encoding = GetEncodingFromIDXFile(strIDXfilepath);
				}

				// Create the IDXDocument object into which to load the IDX document.
				DNSIDX.IDXDocument idxDocument = DNSIDX.IDXDocument.CreateFromFile(strIDXfilepath, true, false, encoding);
				if (idxDocument == null)
				{
					// set the value to the out both the source (default file)
					CopyFile(strTemplatePath, strDestinationFilePath);
					return ResultCode.ErrInvalidDocumentObject;
				}

				RichTextDocument document = RichTextDocument.CreateFromFile(strTemplatePath, encoding);
				if (document == null)
				{
					// set the value to the out both the source (default file)
					CopyFile(strTemplatePath, strDestinationFilePath);
					return ResultCode.ErrInvalidDocumentObject;
				}

				string strBmLabel = "vrsection";

				if (dorvetroTags != null)
				{
					this.ProcessTemplateFields(document, dorvetroTags);
				}

				/*
				 * Create the playback info structure from the DSSDocument.  This structure 
				 * will provide the text sections and corresponding positions to enable 
				 * drilldown.
				 */
				DNSIDX.IDXPlaybackInfo piInfo = idxDocument.CreatePlaybackInfo();
				if (piInfo.Tokens.Count == 0)
				{
					// set the value to the out both the source (default file)
					CopyFile(strTemplatePath, strDestinationFilePath);
					return ResultCode.ErrNoPlaybackData;
				}

				RichTextTreeNode nodeSource, nodeCrnt;
				TemplateFieldManager templateFieldManager = new TemplateFieldManager(document);

				RichTextTreeNode nodeEnd = new RichTextTreeNode(RichTextNodeType.Text, "");
				if (!templateFieldManager.UpdateFieldWithNode(strInsertionPointLabel, nodeEnd))
				{
					nodeEnd = document.TextTokens[document.TextTokens.Count - 1];
				}

				DNSIDX.IDXPlaybackToken pt = piInfo.Tokens[0];

				string strBmName = strBmLabelFormatString.Replace("{start}", pt.StartTime.ToString()).Replace("{duration}", pt.Duration.ToString());

				RichTextBookmark bmStart, bmEnd;
				bmStart = new RichTextBookmark(strBmLabel, 0, RichTextBookmarkType.Start);
				bmEnd = new RichTextBookmark(strBmLabel, 0, RichTextBookmarkType.End);
				nodeEnd.AddAfter(bmStart.Node);
				bmStart.Node.AddAfter(bmEnd.Node);
				nodeCrnt = bmEnd.Node;

				document.Refresh();

				int nVrSectionEndTokenIndex = -1;
				bool bBmInserted = false;

				for (int i = (piInfo.Tokens.Count - 1); i >= 0; i--)
				{
					if (piInfo.Tokens[i].TokenType == DNSIDX.IDXPlaybackTokenType.Text)
					{
						nVrSectionEndTokenIndex = i;
						break;
					}
				}

				for (int i = 0; i < piInfo.Tokens.Count; i++)
				{
					if (piInfo.Tokens[ i ].TokenType == DNSIDX.IDXPlaybackTokenType.Text)
					{
						pt = piInfo.Tokens[i];

						strBmName = strBmLabelFormatString.Replace("{start}", pt.StartTime.ToString()).
							Replace("{duration}", pt.Duration.ToString());

						bmStart = new RichTextBookmark(strBmName, pt.StartPosition, RichTextBookmarkType.Start);
						bmEnd = new RichTextBookmark(strBmName, pt.StartPosition, RichTextBookmarkType.End);
						nodeSource = new RichTextTreeNode(RichTextNodeType.Text, pt.Text);

						nodeCrnt.AddAfter(bmStart.Node);
						bmStart.Node.AddAfter(bmEnd.Node);
						bmEnd.Node.AddAfter(nodeSource);
						nodeCrnt = nodeSource;

						document.Refresh();
						if (nVrSectionEndTokenIndex == i)
						{
							bmStart = new RichTextBookmark(strBmLabel, pt.StartPosition + pt.Length, RichTextBookmarkType.Start);
							bmEnd = new RichTextBookmark(strBmLabel, pt.StartPosition + pt.Length, RichTextBookmarkType.End);
							nodeCrnt.AddAfter(bmStart.Node);
							bmStart.Node.AddAfter(bmEnd.Node);
							nodeCrnt = bmEnd.Node;
							document.Refresh();

							bBmInserted = true;
						}
					}
					else if (piInfo.Tokens[i].TokenType == DNSIDX.IDXPlaybackTokenType.NonVRText)
					{
						pt = piInfo.Tokens[i];

						string strBmNameN = "nospeech";

						bmStart = new RichTextBookmark(strBmNameN, pt.StartPosition, RichTextBookmarkType.Start);
						bmEnd = new RichTextBookmark(strBmNameN, pt.StartPosition, RichTextBookmarkType.End);
						nodeSource = new RichTextTreeNode(RichTextNodeType.Text, pt.Text);

						nodeCrnt.AddAfter(bmStart.Node);
						bmStart.Node.AddAfter(bmEnd.Node);
						bmEnd.Node.AddAfter(nodeSource);
						nodeCrnt = nodeSource;

						document.Refresh();
					}
				}

				if (!bBmInserted)
				{
					bmStart = new RichTextBookmark(strBmLabel, pt.StartPosition + pt.Length, RichTextBookmarkType.Start);
					bmEnd = new RichTextBookmark(strBmLabel, pt.StartPosition + pt.Length, RichTextBookmarkType.End);
					nodeCrnt.AddAfter(bmStart.Node);
					bmStart.Node.AddAfter(bmEnd.Node);
				}

				result = document.Save(strDestinationFilePath, encoding);

				if (result != ResultCode.Success)
				{
					// set the value to the out both the source (default file)
					CopyFile(strTemplatePath, strDestinationFilePath);
				}
			}
			catch (Exception e)
			{
				result = ResultCode.ErrUnknown;
				VRLog.Output(VRLog.LogType.Error, "RichTextDocument", "ExtractTimeDataFromIDX", e.Message);
			}

			return result;
		}

		/// <summary>
		/// Extracts encoding from the IDX file.
		/// </summary>
		/// <param name="sIDXPath">IDX file name.</param>
		/// <returns>Encoding type</returns>
		private  Encoding GetEncodingFromIDXFile(string sIDXPath)
		{
			Encoding encoding = null;

			try
			{
				// Open the text file using a stream reader.
				using (StreamReader sr = new StreamReader(sIDXPath))
				{
					// Read the stream to a string.
					String line = sr.ReadToEnd();
					sr.Close();

					string xmlHeader = "";
					string srch = "?>";
					int start = line.IndexOf("<?");
					int end = line.IndexOf("?>");
					if (start != -1 && end != -1)
					{
						xmlHeader = line.Substring(start, end - start + srch.Length);
					}

					int start2 = xmlHeader.IndexOf("encoding") + 10;
					int end2 = xmlHeader.IndexOf("\"?>", start2);
					encoding = Encoding.GetEncoding(xmlHeader.Substring(start2, end2 - start2));
				}
			}
			catch (Exception e)
			{
				VRLog.Output(VRLog.LogType.Error, "Richtextdocumentbuilder", "GetEncodingFromIDXFile", e.Message);
			}

			return encoding;
		}

		/// <summary>
		/// Extracts encoding from the RTF file.
		/// </summary>
		/// <param name="sRTFPath">RTF file name.</param>
		/// <returns>Encoding type</returns>
		private Encoding GetEncodingFromRTFFile(string sRTFPath)
		{
			Encoding encoding = null;

			try
			{
				// Open the text file using a stream reader.
				using (StreamReader sr = new StreamReader(sRTFPath))
				{
					// Read the stream to a string.
					String line = sr.ReadToEnd();
					sr.Close();

					int start = line.IndexOf("ansicpg") + 7;
					int end = line.IndexOf(@"\", start);
					encoding = Encoding.GetEncoding(Convert.ToInt32(line.Substring(start, end - start)));
				}
			}
			catch (Exception e)
			{
				VRLog.Output(VRLog.LogType.Error, "Richtextdocumentbuilder", "GetEncodingFromRTFFile", e.Message);
			}

			return encoding;
		}

		/// <summary>
		/// Gets the text from the RTF file. This method uses VR section bookmarks.
		/// Therefore, RTF should contain VR bookmarks.
		/// </summary>
		/// <param name="strRtfFileIn">RTF file.</param>
		/// <param name="strTextFileOut">Output text file.</param>
		public ResultCode GetTextData(string strRtfFileIn, string strTextFileOut)
		{
			return GetTextDataEx(strRtfFileIn, strTextFileOut);
		}

		/// <summary>
		/// Gets the text from the RTF file. This method uses VR section bookmarks.
		/// Therefore, RTF should contain VR bookmarks.
		/// </summary>
		/// <param name="strRtfFileIn">RTF file.</param>
		/// <param name="strTextFileOut">Output text file.</param>
		public ResultCode GetTextDataEx(string strRtfFileIn, string strTextFileOut)
		{
			ResultCode result = ResultCode.Success;

			try
			{
				if (!File.Exists(strRtfFileIn))
				{
					return ResultCode.ErrFileNotFound;
				}

				// Retrieve the encoding for the RTF and IDX files.
				Encoding encoding = null;
				encoding = GetEncodingFromRTFFile(strRtfFileIn);

				RichTextDocument document = RichTextDocument.CreateFromFile(strRtfFileIn, encoding);
				if (document == null)
				{
					return ResultCode.ErrInvalidDocumentObject;
				}

				int nStartIndex = -1;
				int nEndIndex = -1;

				// The returned indexes refer to the plain text of the document. Both stay -1 when
				// no VR section bookmarks are found, and then the whole text is used.
				RichTextUtilility.GetVRSectionTextRange(document, ref nStartIndex, ref nEndIndex);

				// The plain text comes from a Windows Forms RichTextBox. The range indexes are
				// applied to its Text, so both must count characters the same way.
				RichTextBox rtBox = new RichTextBox();

				rtBox.LoadFile(strRtfFileIn);

				string strText;

				if ((nStartIndex == -1) || (nEndIndex == -1))
				{
					strText = rtBox.Text;
				}
				else
				{
					// The substring is taken before line breaks are expanded, because expanding
					// "\n" to two characters first would shift every index after the first line.
					strText = rtBox.Text.Substring(nStartIndex, nEndIndex - nStartIndex);
				}

				// RichTextBox text separates lines with "\n" alone. They are widened to the
				// platform newline for the output file.
				strText = strText.Replace("\n", Environment.NewLine);

				// Written in the RTF's code page. If that could not be read, StreamWriter's
				// default encoding is used.
				result = WriteTextFile(strText, strTextFileOut, encoding);
			}
			catch (Exception e)
			{
				result = ResultCode.ErrUnknown;
				VRLog.Output(VRLog.LogType.Error, "Richtextdocumentbuilder", "GetTextDataEx", e.Message);
			}

			return result;
		}

		/// <summary>
		/// Writes the string to text file.
		/// </summary>
		/// <param name="strText">Text to write.</param>
		/// <param name="strTextFileOut">Output file.</param>
		/// <param name="oEncoding">Encoding type.</param>
		private ResultCode WriteTextFile(string strText, string strTextFileOut, Encoding oEncoding)
		{
			ResultCode result = ResultCode.Success;

			try
			{
				TextWriter twTextFile = null;

				if (oEncoding != null)
				{
					// The second argument false means any existing file is overwritten, never
					// appended to.
					twTextFile = new StreamWriter(strTextFileOut, false, oEncoding);
				}
				else
				{
					twTextFile = new StreamWriter(strTextFileOut, false);
				}
				twTextFile.Write(strText);
				twTextFile.Close();
				result = ResultCode.Success;
			}
			catch (Exception e)
			{
				result = ResultCode.ErrUnknown;
				VRLog.Output(VRLog.LogType.Error, "Richtextdocumentbuilder", "WriteTextFile", e.Message);
			}

			return result;
		}
	}
}
