/*
 * Imports .lcc chart packages into the program's song database. Import opens the package as a
 * ProductData, applies a usage limit in licensed mode, then reads the product_type setting. A
 * single package goes straight to ImportProductData. A bundle has each chart extracted to a
 * temporary .lcc file, opened as its own ProductData and imported one at a time. ImportProductData
 * copies one song with its attributes, genre and attachments into Common.songData inside a
 * transaction and writes attachment media under Common.MediaFolder. On failure it rolls back and
 * deletes the files it wrote. Both methods report progress through an optional BackgroundWorker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Data;

namespace alraFen.liveChord.liveLib.Classes.IO
{
    /// <summary>
    /// Holds no fields of its own; every call works only on its arguments and the shared Common
    /// fields, so one instance can import any number of files.
    /// </summary>
    public class LccImporter : IImporter
    {
        #region IImporter Members

        /// <summary>
        /// Gets the name of this importer.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get { return "liveChord Chart Importer"; } }

        #region  Text Utility methods

        /// <summary>
        /// Returns the provided string if not null or empty.  If the string is null or empty, 
        /// it will return the given default value or an empty string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public string GetStringValue(string str, string defaultValue)
        {
            // A null default becomes "" first, so the method never returns null; e.g.
            // GetStringValue(null, "Unknown") gives "Unknown" and GetStringValue("Rock",
            // "Unknown") gives "Rock".
            if (String.IsNullOrEmpty(defaultValue))
            {
                defaultValue = "";
            }

            if (String.IsNullOrEmpty(str))
            {
                return defaultValue;
            }

            return str;
        }

        /// <summary>
        /// Determines whether the given path resolves to the base folder or a location below it.
        /// </summary>
        /// <param name="baseFolder">The base folder.</param>
        /// <param name="path">The path to check.</param>
        /// <returns><c>true</c> if the path stays inside the base folder; otherwise <c>false</c>.</returns>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // An empty base folder falls back to the current directory. Both paths go through
            // GetFullPath, which resolves . and .. segments, and lose trailing separators, so
            // C:\Media\ and C:\Media compare equal.
            string root = Path.GetFullPath(String.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                              .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string full = Path.GetFullPath(path)
                              .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // The separator added before StartsWith keeps a sibling such as C:\MediaOld from
            // passing as inside C:\Media, while C:\Media\Band\Song passes. C:\Media\..\Windows
            // resolves to C:\Windows and fails. Case is ignored, so C:\media matches C:\Media.
            return full.Equals(root, StringComparison.OrdinalIgnoreCase) ||
                   full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        /// <summary>
        /// Import the product data specified into an opened product data file.
        /// </summary>
        /// <param name="filePath">The liveChord file path.</param>
        /// <param name="productData">The open product database object.</param>
        /// <param name="bgWorker">The BackgroundWorker.  This may be null.</param>
        /// <param name="startPct">The pct to use to start.</param>
        /// <param name="endPct">The pct to use to end.</param>
        /// <returns></returns>
        public IOResult ImportProductData(String filePath, ProductData productData, BackgroundWorker bgWorker, int startPct, int endPct)
        {
            IOResult result = new IOResult();
            // Tracks failure across the nested steps. Each failing step rolls back, fills
            // Comments, sets this to false and breaks out; later blocks test it instead of
            // returning early.
            bool success = true;
            // Every media file written to disc is recorded here, so it can be deleted if a later
            // step fails or anything throws.
            List<string> importedFiles = new List<string>();
            int curPctDone = startPct;
            // The start-to-end range is split into five equal integer steps. E.g. startPct 20 and
            // endPct 85 give 13 per step: reports at 20, 33, 46 and 59, attachments and cleanup at
            // 72, then endPct at the end. The remainder of the division is dropped, and a range
            // under 5 gives steps of 0.
            int totalSteps = (endPct - startPct) / 5;

            // productData must already be open; Import opens it before passing it in. The checks
            // run in this order, and the first one that fails returns with Result null and
            // Successful never set.
            if (productData == null)
            {
                result.Comments = "No chart data available to import.";
                result.Result = null;
                return result;
            }

            if (String.IsNullOrEmpty(filePath))
            {
                result.Comments = "No file provided to import.";
                result.Result = null;
                return result;
            }

            if (!File.Exists(filePath))
            {
                // Only the file name, not the full path, appears in the message.
                result.Comments = "File " + Path.GetFileName(filePath) + " does not exist.";
                result.Result = null;
                return result;
            }

            // The extension check is case-sensitive, so a file ending in .LCC is rejected.
            if (!filePath.EndsWith(".lcc"))
            {
                result.Comments = "The file you have specified is not a valid liveChord chart file.";
                result.Result = null;
                return result;
            }

            try
            {
                string fileName = Path.GetFileNameWithoutExtension(filePath);

                try
                {
                    // Changes to Common.songData from here on belong to this transaction. Failure
                    // branches call Rollback, and only the complete success path below calls
                    // Commit.
                    Common.songData.StartTransaction();

                    if (bgWorker != null)
                    {
                        bgWorker.ReportProgress(curPctDone, "Importing liveChord chart...");
                    }
                    // curPctDone advances after each report, so the next stage reports the
                    // following step.
                    curPctDone += totalSteps;

                    DB_Result dbResult = productData.GetProductUsages();
                    // In licensed mode, the import stops here with the usage-limit message when
                    // ValidateResult on the package's usage records returns 5 or more.
                    if (DB_Result.ValidateResult(dbResult) >= 5)
                    {
                        if (Common.licenseMode == LicenseMode.Licensed)
                        {
                            result.Comments = "This chart has exceeded the maximum number of uses." + Environment.NewLine +
                                              "Please visit chartstore.example for assistance or to purchase.";
                            return result;
                        }
                    }

                    // Get the song(s)...
                    dbResult = productData.GetAllSongsWithDetails();
                    // The package must hold exactly one song: ValidateResult has to equal 1, and
                    // only Results[0] is used. Any other count rolls back and returns the database
                    // error message.
                    if (DB_Result.ValidateResult(dbResult) == 1)
                    {
                        Song song = dbResult.Results[0] as Song;

                        // If the first result is not a Song, nothing is added and the method falls
                        // through with no results.
                        if (song != null)
                        {
                            // Verify song attributes exist...
                            if (bgWorker != null)
                            {
                                bgWorker.ReportProgress(curPctDone, "Adding song attributes...");
                            }
                            curPctDone += totalSteps;

                            // Attributes are added to the database's own attribute list first, and
                            // each object's AttributeID is replaced by the id the database
                            // returns. The same objects, with the updated ids, are later passed to
                            // AddSongAttributeToSong.
                            if (song.SongAttributes != null && song.SongAttributes.Count > 0)
                            {
                                foreach (SongAttribute songAttribute in song.SongAttributes)
                                {
                                    // Like every add in this method, this runs inside the open
                                    // transaction, so it is committed or rolled back with the
                                    // rest.
                                    DB_Result songAttributeResult = Common.songData.AddSongAttribute(songAttribute, false);
                                    if (DB_Result.ValidateResult(songAttributeResult) > 0)
                                    {
                                        SongAttribute newSongAttribute = songAttributeResult.Results[0] as SongAttribute;
                                        if (newSongAttribute != null)
                                        {
                                            songAttribute.AttributeID = newSongAttribute.AttributeID;
                                        }
                                        else
                                        {
                                            Logger.WriteToLog("Failed to add song attribute: " + songAttribute.AttributeName + ".");
                                        }
                                    }
                                }
                            }

                            // Add the genre...
                            if (bgWorker != null)
                            {
                                bgWorker.ReportProgress(curPctDone, "Adding genres...");
                            }
                            curPctDone += totalSteps;

                            // A song without a genre gets Common.DefaultGenre before AddGenre, so
                            // the stored song always names a genre that was just added.
                            if (String.IsNullOrEmpty(song.Genre))
                            {
                                song.Genre = Common.DefaultGenre;
                            }

                            DB_Result genreResult = Common.songData.AddGenre(new Genre(song.Genre), false);
                            // A non-positive result rolls back and clears success, which skips the
                            // song insert and every later step.
                            if (DB_Result.ValidateResult(genreResult) <= 0)
                            {
                                Common.songData.Rollback();
                                result.Comments = "Unable to add the genre " + song.Genre + " for song " + song.Title + ".";
                                success = false;
                            }

                            if (success)
                            {
                                // Insert the song...
                                if (bgWorker != null)
                                {
                                    bgWorker.ReportProgress(curPctDone, "Adding song...");
                                }
                                curPctDone += totalSteps;

                                // SongID is set to -1 before AddSong. The id of the inserted row
                                // is then taken from the returned Song, not from this object.
                                song.SongID = -1;
                                DB_Result songResult = Common.songData.AddSong(song, false, false, false);
                                if (DB_Result.ValidateResult(songResult) > 0)
                                {
                                    Song newSong = songResult.Results[0] as Song;
                                    if (newSong != null)
                                    {
                                        // Associate song attributes with this song...
                                        if (song.SongAttributes != null && song.SongAttributes.Count > 0)
                                        {
                                            // The first association that fails rolls back and
                                            // breaks out. success is then false, so the attachment
                                            // step is skipped and the cleanup branch runs.
                                            foreach (SongAttribute songAttribute in song.SongAttributes)
                                            {
                                                DB_Result attributeResult = Common.songData.AddSongAttributeToSong(newSong.SongID, songAttribute, false);
                                                if (DB_Result.ValidateResult(attributeResult) <= 0)
                                                {
                                                    Common.songData.Rollback();
                                                    result.Comments = "Unable to associate song attribute " + songAttribute.AttributeName + " with song " + newSong.Title + ".";
                                                    success = false;
                                                    break;
                                                }
                                            }
                                        }

                                        if (success)
                                        {
                                            // Add the attachments...
                                            if (song.SongAttachments != null && song.SongAttachments.Count > 0)
                                            {
                                                // For each attachment, the format and type are added
                                                // first. Then the media bytes are fetched from the
                                                // package, written under the media folder, and the
                                                // attachment row is inserted. Any failure rolls
                                                // back, sets Comments and breaks out of the loop.
                                                foreach (SongAttachment attachment in song.SongAttachments)
                                                {
                                                    if (bgWorker != null)
                                                    {
                                                        // This report reuses the same curPctDone for every
                                                        // attachment, so the bar does not move between
                                                        // attachments.
                                                        bgWorker.ReportProgress(curPctDone, "Adding attachment: " + attachment.AttachmentName + "...");
                                                    }

                                                    // The package's own attachment id is saved now
                                                    // because AttachmentID is overwritten with -1
                                                    // further down, and the media lookup in the package
                                                    // needs the original value.
                                                    int prodMediaId = attachment.AttachmentID;
                                                    // The attachment is pointed at the newly inserted
                                                    // song before its row is added.
                                                    attachment.SongID = newSong.SongID;
                                                    if(attachment.AttachmentFormat != null)
                                                    {
                                                        // AddSongAttachmentFormat returns the format id
                                                        // directly, and a negative id counts as failure.
                                                        attachment.AttachmentFormat.AttachmentFormatID = Common.songData.AddSongAttachmentFormat(attachment.AttachmentFormat, false, false);
                                                        if (attachment.AttachmentFormat.AttachmentFormatID < 0)
                                                        {
                                                            Common.songData.Rollback();
                                                            result.Comments = "Unable to add song attachment format " + attachment.AttachmentFormat.AttachmentFormatName + " for attachment " + attachment.AttachmentName + ".";
                                                            success = false;
                                                            break;
                                                        }
                                                    }

                                                    if (attachment.AttachmentType != null)
                                                    {
                                                        // When the type is added, the returned type object
                                                        // replaces the one read from the package, so the
                                                        // attachment row refers to the type as stored in
                                                        // this database.
                                                        DB_Result attachmentTypeResult = Common.songData.AddSongAttachmentType(attachment.AttachmentType, false);
                                                        if (DB_Result.ValidateResult(attachmentTypeResult) > 0)
                                                        {
                                                            SongAttachmentType newType = attachmentTypeResult.Results[0] as SongAttachmentType;
                                                            if (newType != null)
                                                            {
                                                                attachment.AttachmentType = newType;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Common.songData.Rollback();
                                                            result.Comments = "Unable to add song attachment type " + attachment.AttachmentType.AttachmentTypeName + " for attachment " + attachment.AttachmentName + ".";
                                                            success = false;
                                                            break;
                                                        }
                                                    }

                                                    // Get the attachment...
                                                    DB_Result mediaResult = productData.GetMediaByAttachmentID(prodMediaId);
                                                    // The bytes are looked up by the saved original id.
                                                    // No result, or a result that is not a ProductMedia,
                                                    // rolls back with a not-found or invalid-content
                                                    // message.
                                                    if (DB_Result.ValidateResult(mediaResult) > 0)
                                                    {
                                                        ProductMedia pm = mediaResult.Results[0] as ProductMedia;
                                                        if (pm != null)
                                                        {
                                                            // Files go to MediaFolder\Artist\Title\FileName, and
                                                            // the Artist level is left out when Artist is empty.
                                                            // E.g. Artist "Band", Title "Song" and FileName
                                                            // "chart.pdf" give MediaFolder\Band\Song\chart.pdf.
                                                            string mediaRoot = Common.MediaFolder;
                                                            string mediaFolder = mediaRoot;

                                                            // Check for default media folder.
                                                            if (!String.IsNullOrEmpty(song.Artist))
                                                            {
                                                                mediaFolder = Path.Combine(mediaFolder, song.Artist);
                                                            }
                                                            mediaFolder = Path.Combine(mediaFolder, song.Title);

                                                            // Artist, Title and FileName come from the package,
                                                            // so the folder and the final file path must both
                                                            // resolve inside MediaFolder. A name that climbs out
                                                            // with ..\ is refused before any folder is made. A
                                                            // rooted FileName, which makes Path.Combine return
                                                            // that name alone, is refused the same way.
                                                            if (!IsInsideFolder(mediaRoot, mediaFolder) ||
                                                                !IsInsideFolder(mediaRoot, Path.Combine(mediaFolder, attachment.FileName)))
                                                            {
                                                                Common.songData.Rollback();
                                                                result.Comments = "Failed to write the attachment file to disc." +
                                                                                  Environment.NewLine +
                                                                                  "The attachment path for " + attachment.AttachmentName + " is outside the media folder.";
                                                                success = false;
                                                                break;
                                                            }

                                                            // A false return from VerifyDirectory rolls back and
                                                            // names the folder in the message.
                                                            if (Utils.VerifyDirectory(mediaFolder, true))
                                                            {
                                                                mediaFolder = Path.Combine(mediaFolder, attachment.FileName);

                                                                // Store it...
                                                                AppResult fileResult = Utils.WriteFile(mediaFolder, pm.MediaData);
                                                                // The path goes into importedFiles as soon as the
                                                                // write succeeds and before the database insert.
                                                                // That way the file is still deleted if the insert
                                                                // fails.
                                                                if (AppResult.VerifyResult(fileResult))
                                                                {
                                                                    importedFiles.Add(mediaFolder);
                                                                    attachment.AttachmentID = -1;
                                                                    // FileName is replaced with the full written path,
                                                                    // so the stored attachment points at the copy on
                                                                    // disc rather than at the name in the package.
                                                                    attachment.FileName = mediaFolder;

                                                                    DB_Result addResult = Common.songData.AddSongAttachment(attachment, false, false);
                                                                    if (DB_Result.ValidateResult(addResult) > 0)
                                                                    {
                                                                        // The new attachment id is copied back. A result
                                                                        // that is not a SongAttachment, or a non-positive
                                                                        // count, rolls back.
                                                                        SongAttachment newAttachment = addResult.Results[0] as SongAttachment;
                                                                        if (newAttachment != null)
                                                                        {
                                                                            attachment.AttachmentID = newAttachment.AttachmentID;
                                                                        }
                                                                        else
                                                                        {
                                                                            Common.songData.Rollback();
                                                                            result.Comments = "Failed to add the song attachment " + attachment.AttachmentName + " for song " + song.Title + "." +
                                                                                              Environment.NewLine +
                                                                                              "Invalid data returned from add attachment.";
                                                                            success = false;
                                                                            break;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        Common.songData.Rollback();
                                                                        result.Comments = "Failed to add the song attachment " + attachment.AttachmentName + " for song " + song.Title + "." +
                                                                                          Environment.NewLine +
                                                                                          "No record was affected.";
                                                                        success = false;
                                                                        break;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // The failure message includes the write's own
                                                                    // message; GetMessage also yields a message when
                                                                    // fileResult is null.
                                                                    Common.songData.Rollback();
                                                                    result.Comments = "Failed to write the attachment file to disc." +
                                                                                      Environment.NewLine + AppResult.GetMessage(fileResult);
                                                                    success = false;
                                                                    break;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                Common.songData.Rollback();
                                                                result.Comments = "Failed to write the attachment file to disc." +
                                                                                  Environment.NewLine +
                                                                                  "Could not create the output folder: " + Environment.NewLine +
                                                                                  mediaFolder + ".";
                                                                success = false;
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Common.songData.Rollback();
                                                            result.Comments = "Failed to add the song attachment " + attachment.AttachmentName + " for song " + song.Title + "." +
                                                                              Environment.NewLine +
                                                                              "The media content was invalid.";
                                                            success = false;
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Common.songData.Rollback();
                                                        result.Comments = "Failed to add the song attachment " + attachment.AttachmentName + " for song " + song.Title + "." +
                                                        Environment.NewLine +
                                                        "The media content was not found.";
                                                        success = false;
                                                        break;
                                                    }
                                                }
                                            }

                                            // success is still true here only if the attribute
                                            // associations and every attachment step passed.
                                            if (success)
                                            {
                                                // Add the song to results...
                                                Song addedSong = Common.songData.GetSong(newSong.SongID);
                                                if (addedSong != null)
                                                {
                                                    // Get the product URL...
                                                    String productUrl = String.Empty;
                                                    // The package's optional product_url setting is
                                                    // copied into sAtt3 of the returned song when
                                                    // present and not empty. The success message below
                                                    // asks for a review only when sAtt3 is set.
                                                    DB_Result configResult = productData.GetConfigItem("product_url");
                                                    if (DB_Result.ValidateResult(configResult) == 1)
                                                    {
                                                        ConfigItem configItem = configResult.Results[0] as ConfigItem;
                                                        if (configItem != null)
                                                        {
                                                            productUrl = configItem.ConfigItemValue;
                                                            if (!String.IsNullOrEmpty(productUrl))
                                                            {
                                                                addedSong.sAtt3 = productUrl;
                                                            }
                                                        }
                                                    }

                                                    // Commit happens only after the read-back succeeds.
                                                    // A song that cannot be found again is rolled back
                                                    // instead.
                                                    Common.songData.Commit();
                                                    result.Results.Add(addedSong);
                                                    // This is the only place in the method that sets
                                                    // Successful to true.
                                                    result.Successful = true;
                                                    result.Comments = "Thank you for purchasing " + addedSong.Title + "." + Environment.NewLine +
                                                                      "It has been imported and ready to be used." + Environment.NewLine + Environment.NewLine;
                                                    if (!String.IsNullOrEmpty(addedSong.sAtt3))
                                                    {
                                                        result.Comments += "Please help promote this song by posting a comment or writing a review at chartstore.example.  Just click the PromoteIt link below.";
                                                    }
                                                }
                                                else
                                                {
                                                    Common.songData.Rollback();
                                                    // Comments is appended to here rather than replaced.
                                                    result.EditSong = false;
                                                    result.OpenSong = false;
                                                    result.Successful = false;
                                                    result.Comments += "Failed to locate song " + song.Title + " after it was inserted." + Environment.NewLine;
                                                }
                                            }
                                            else
                                            {
                                                // On a failure in the attribute or attachment steps,
                                                // the rows are rolled back, Results is emptied and
                                                // every file written so far is deleted, so no
                                                // partial import is left behind.
                                                Common.songData.Rollback();
                                                // On error here, we need to clear the songs and delete the attached files...
                                                result.Results.Clear();
                                                result.EditSong = false;
                                                result.OpenSong = false;
                                                result.Successful = false;

                                                if (bgWorker != null)
                                                {
                                                    bgWorker.ReportProgress(curPctDone, "Removing temporary files...");
                                                }
                                                curPctDone += totalSteps;
                                                if (importedFiles.Count > 0)
                                                {
                                                    for (int i = 0; i < importedFiles.Count; i++)
                                                    {
                                                        Utils.DeleteFile(importedFiles[i]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // These two failures only roll back and log; Comments is
                                        // left unchanged and the result carries no song.
                                        Common.songData.Rollback();
                                        Logger.WriteToLog("Failed to add the song. The result did not contain a valid song.");
                                    }
                                }
                                else
                                {
                                    Common.songData.Rollback();
                                    Logger.WriteToLog("Failed to add the song.  No records were affected.");
                                }
                            }
                        }

                        // With exactly one song the caller is asked to open it; with more, neither
                        // the edit flag nor the open flag is set.
                        if (result.HasResults)
                        {
                            if (result.Results.Count > 1)
                            {
                                result.EditSong = false;
                                result.OpenSong = false;
                            }
                            else if (result.Results.Count > 0)
                            {
                                result.EditSong = false;
                                result.OpenSong = true;
                            }
                        }
                    }
                    else
                    {
                        // When the package does not hold exactly one song, the error from the song
                        // query becomes the comment.
                        Common.songData.Rollback();
                        result.Comments = DB_Result.GetErrorMessage(dbResult);
                    }
                }
                catch (Exception ex)
                {
                    // An exception anywhere inside the transaction block deletes the written files
                    // and rolls back, and the exception message goes to Result.
                    for (int i = 0; i < importedFiles.Count; i++)
                    {
                        Utils.DeleteFile(importedFiles[i]);
                    }
                    Common.songData.Rollback();
                    result.Comments = "Failed to import " + filePath + ".";
                    result.Result = ex.Message;
                }
            }
            catch (Exception ex)
            {
                // This outer catch covers exceptions raised outside the transaction block,
                // including any from the inner catch, and it does not roll back.
                result.Comments = "Failed to import " + filePath + ".";
                result.Result = ex.Message;
            }

            if (bgWorker != null)
            {
                // The final report sets progress to endPct, whatever value the integer steps
                // reached.
                bgWorker.ReportProgress(endPct, "Importing liveChord chart...");
            }

            return result;
        }

        /// <summary>
        /// Import song file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="bgWorker">The Background Worker.</param>
        /// <returns></returns>
        public IOResult Import(string filePath, BackgroundWorker bgWorker)
        {
            // Entry point for a .lcc file. It owns productData and closes it in finally, whatever
            // happens.
            IOResult result = new IOResult();
            ProductData productData = null;
            // finished and notFinished collect chart names, indented five spaces and one per line,
            // for the bundle summary.
            string finished = "";
            string notFinished = "";
            DB_Result usageResult = null;

            if (String.IsNullOrEmpty(filePath))
            {
                result.Comments = "No file provided to import.";
                result.Result = null;
                return result;
            }

            if (!File.Exists(filePath))
            {
                result.Comments = "File " + Path.GetFileName(filePath) + " does not exist.";
                result.Result = null;
                return result;
            }

            if (!filePath.EndsWith(".lcc"))
            {
                result.Comments = "The file you have specified is not a valid liveChord chart file.";
                result.Result = null;
                return result;
            }

            string fileName = Path.GetFileNameWithoutExtension(filePath);
            // Progress starts at 20, the song work fills up to 85, and the method ends by
            // reporting 87.
            int curPctDone = 20;

            try
            {
                if (bgWorker != null)
                {
                    bgWorker.ReportProgress(curPctDone, "Importing liveChord chart...");
                }

                productData = new ProductData();
                // If Open fails, its message becomes the comment.
                AppResult openResult = productData.Open(filePath, false);
                if (AppResult.VerifyResult(openResult))
                {
                    if (Common.licenseMode == LicenseMode.Licensed)
                    {
                        // Check the maximum number of uses...
                        usageResult = productData.GetProductUsages();
                        // In licensed mode, once the usage check returns 5 or more, the import
                        // continues only if some recorded usage already carries this
                        // installation's license key. E.g. five usages by other keys block it,
                        // while four others plus one with this key let it through.
                        if (DB_Result.ValidateResult(usageResult) >= 5)
                        {
                            bool isLicenseUsed = true;
                            // If we find one without this license key, we'll just count that one...
                            foreach (ProductUsage pu in usageResult.Results)
                            {
                                if (pu.LicenseID == Common.liveChordLicense.LicenseKey)
                                {
                                    isLicenseUsed = false;
                                    break;
                                }
                            }

                            if (isLicenseUsed)
                            {
                                result.Comments = "This chart has exceeded the maximum number of uses." + Environment.NewLine +
                                                  "Please visit chartstore.example for assistance or to purchase.";
                                result.Result = "license count exceeded";
                                return result;
                            }
                        }
                    }

                    // Validate this type of file...
                    DB_Result productDTResult = productData.GetConfigItem("product_type");
                    // product_type decides the flow: "bundle" imports several charts and "single"
                    // imports this file, both compared case-sensitively. Any other value, a result
                    // that is not a ConfigItem, or a missing item ends with message (1), (2) or
                    // (3).
                    if (DB_Result.ValidateResult(productDTResult) > 0)
                    {
                        ConfigItem productDT = productDTResult.Results[0] as ConfigItem;
                        if (productDT != null)
                        {
                            #region Bundle...
                            // In a bundle the attachment list stands for the charts, and each
                            // attachment's media is itself a complete .lcc package.
                            if (productDT.ConfigItemValue == "bundle")
                            {
                                // Import all songs...
                                curPctDone = 25;
                                if (bgWorker != null)
                                {
                                    bgWorker.ReportProgress(curPctDone, "Importing liveChord chart...");
                                }

                                // Get a list of attachments.  This is really a chart list...
                                List<SongAttachment> attachments = productData.GetSongAttachments(0);
                                if (attachments != null && attachments.Count > 0)
                                {
                                    int finishedCount = 0;
                                    // The 60 points from 25 to 85 are shared equally, rounded
                                    // down. E.g. 4 charts get 15 each; 7 charts get 8 each and end
                                    // at 81.
                                    int pctInc = (85 - curPctDone) / attachments.Count;

                                    // Each chart is handled on its own, so one failure does not
                                    // stop the rest.
                                    foreach (SongAttachment attachment in attachments)
                                    {
                                        // get it...
                                        DB_Result mediaResult = productData.GetMediaByAttachmentID(attachment.AttachmentID);
                                        if (DB_Result.ValidateResult(mediaResult) > 0)
                                        {
                                            ProductMedia productMedia = mediaResult.Results[0] as ProductMedia;
                                            if (productMedia != null)
                                            {
                                                if (bgWorker != null)
                                                {
                                                    bgWorker.ReportProgress(curPctDone, "Importing " + productMedia.MediaName + "...");
                                                }
                                                // tempFile stays empty until the path passes the
                                                // folder check, so finally deletes only a path this
                                                // method built and wrote.
                                                string tempFile = String.Empty;
                                                ProductData songProductData = null;
                                                try
                                                {
                                                    // Create a temp file...
                                                    string tempFolder = Path.GetTempPath();
                                                    // The GUID prefix, in N format without dashes, keeps
                                                    // names unique when charts share a name. The
                                                    // extension is MediaType in lower case, so only a
                                                    // MediaType whose name lowercases to lcc passes
                                                    // ImportProductData's extension check.
                                                    string tempPath = Path.Combine(tempFolder, Guid.NewGuid().ToString("N") + "_" + productMedia.MediaName + "." + productMedia.MediaType.ToString().ToLower());
                                                    // The media name comes from the package, so a name
                                                    // that resolves outside the temp folder is
                                                    // refused.
                                                    if (!IsInsideFolder(tempFolder, tempPath))
                                                    {
                                                        // The throw lands in the catch below, so this chart
                                                        // is listed as not imported and the loop moves on.
                                                        throw new InvalidDataException("The chart name " + productMedia.MediaName + " is not a valid file name.");
                                                    }
                                                    tempFile = tempPath;
                                                    AppResult fileResult = Utils.WriteFile(tempFile, productMedia.MediaData);
                                                    if (AppResult.VerifyResult(fileResult))
                                                    {
                                                        // Create a new productData object to pass...
                                                        songProductData = new ProductData();
                                                        AppResult tempFileData_openResult = songProductData.Open(tempFile, false);
                                                        if (AppResult.VerifyResult(tempFileData_openResult))
                                                        {
                                                            // Each chart runs and commits its own transaction
                                                            // inside ImportProductData, so charts already
                                                            // imported stay in the database when a later chart
                                                            // fails.
                                                            IOResult importSongResult = ImportProductData(tempFile, songProductData, bgWorker, curPctDone, curPctDone + pctInc);
                                                            if (importSongResult.Successful)
                                                            {
                                                                finished += "     " + productMedia.MediaName + Environment.NewLine;
                                                                finishedCount++;
                                                                // One successful chart is enough to mark the whole
                                                                // bundle result successful. Only the first song from
                                                                // each chart's result is collected.
                                                                result.Results.Add(importSongResult.Results[0]);
                                                                result.Successful = true;

                                                                if (Common.licenseMode == LicenseMode.Licensed)
                                                                {
                                                                    // Add the usage for this file...
                                                                    usageResult = productData.AddUsage(new ProductUsage(-1, Common.liveChordLicense.LicenseKey, DateTime.Now));
                                                                }
                                                            }
                                                            else
                                                            {
                                                                notFinished += "     " + productMedia.MediaName + Environment.NewLine;
                                                                Logger.WriteToLog(importSongResult.Comments);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            notFinished += "     " + productMedia.MediaName + Environment.NewLine;
                                                            Logger.WriteToLog(AppResult.GetMessage(tempFileData_openResult));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        notFinished += "     " + productMedia.MediaName + Environment.NewLine;
                                                        Logger.WriteToLog(AppResult.GetMessage(fileResult));
                                                    }
                                                }
                                                catch (Exception tempFileEx)
                                                {
                                                    notFinished += "     " + productMedia.MediaName + Environment.NewLine;
                                                    Logger.WriteToLog(tempFileEx);
                                                }
                                                finally
                                                {
                                                    // On every outcome of the try, the chart's
                                                    // ProductData is closed before its temp file is
                                                    // deleted.
                                                    if (songProductData != null)
                                                    {
                                                        songProductData.Close();
                                                    }

                                                    if (!String.IsNullOrEmpty(tempFile))
                                                    {
                                                        Utils.DeleteFile(tempFile);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // This comment is replaced by the summary after the
                                            // loop, and progress still advances past the skipped
                                            // chart.
                                            result.Comments = "The file you have selected does not appear to be a valid liveChord product(3)." + Environment.NewLine +
                                        "Please visit chartstore.example for assistance.";
                                        }
                                        curPctDone += pctInc;
                                    }

                                    // When every chart succeeded, only the imported list is shown;
                                    // otherwise both lists are shown with a request to contact
                                    // support.
                                    if (finishedCount == attachments.Count)
                                    {
                                        result.Comments = "The following charts have been imported:" + Environment.NewLine + finished;
                                    }
                                    else
                                    {
                                        result.Comments = "One or more of your charts failed to import." + Environment.NewLine +
                                                          "Please contact liveChord support for assistance." + Environment.NewLine + Environment.NewLine +
                                                          "Charts imported: " + Environment.NewLine + finished + Environment.NewLine +
                                                          "Charts not imported: " + Environment.NewLine + notFinished;
                                    }
                                }
                                else
                                {
                                    result.Comments = "The file you have selected does not appear to ba a valid liveChord product(1)." + Environment.NewLine +
                                                      "There were not charts found in it." + Environment.NewLine +
                                                      "Please visit chartstore.example for assistance.";
                                }
                            }
                            #endregion

                            #region Single...
                            else if (productDT.ConfigItemValue == "single")
                            {
                                // Import this one...
                                result = ImportProductData(filePath, productData, bgWorker, curPctDone, 85);
                                // A successful single import is followed by a Commit and, in
                                // licensed mode, one usage record added to this package.
                                if (result.Successful)
                                {
                                    Common.songData.Commit();

                                    if (Common.licenseMode == LicenseMode.Licensed)
                                    {
                                        // Add the usage for this file...
                                        usageResult = productData.AddUsage(new ProductUsage(-1, Common.liveChordLicense.LicenseKey, DateTime.Now));
                                    }
                                }
                            }
                            #endregion

                            else
                            {
                                result.Comments = "The file you have selected does not appear to be a valid liveChord product(1)." + Environment.NewLine +
                                                  "Please visit chartstore.example for assistance.";
                            }
                        }
                        else
                        {
                            result.Comments = "The file you have selected does not appear to be a valid liveChord product(2)." + Environment.NewLine +
                                              "Please visit chartstore.example for assistance.";
                        }
                    }
                    else
                    {
                        Logger.WriteToLog(DB_Result.GetErrorMessage(productDTResult));
                        result.Comments = "The file you have selected does not appear to be a valid liveChord product(3)." + Environment.NewLine +
                                          "Please visit chartstore.example for assistance.";
                    }
                }
                else
                {
                    // Open's own message is passed through when the package cannot be opened.
                    result.Comments = AppResult.GetMessage(openResult);
                }
            }
            catch (Exception ex)
            {
                // An exception rolls back the song database, and the package is still closed by
                // finally.
                Common.songData.Rollback();

                result.Comments = "Failed to import " + filePath + ".";
                result.Result = ex.Message;
            }
            finally
            {
                if (productData != null)
                {
                    productData.Close();
                }
            }

            if (bgWorker != null)
            {
                // 87 is reported after the package has been closed, whatever the outcome.
                bgWorker.ReportProgress(87, "Importing liveChord chart...");
            }

            return result;
        }

        #endregion
    }
}
