/*
 * Provides app-wide helpers that open the shared options and address book dialogs and install the
 * fonts bundled as resources. Each dialog is created on first use and stored in liveLib's Common
 * holder, so later calls reuse the same instance. Font installation runs in three layers.
 * InstallFonts writes each embedded font into a tmp folder under the app data folder through
 * InstallFont(path, bytes), which writes the file and then calls InstallFont(path) to register it
 * through the GDI AddFontResource import. A failing font does not stop the run; its message is
 * added to one combined AppResult.
 */
using System;
using System.IO;

using alraFen.liveChord.UI.Forms;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.Classes
{
    public static class GlobalUtils
    {
        // INCLUDE RESOURCE DLLS
        [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "AddFontResource")]
        public static extern int AddFontResourceA(string lpFileName);

        [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "RemoveFontResource")]
        public static extern int RemoveFontResourceA(string lpFileName);

        // SHOW OPTIONS FORM (automatically creating the form, if it doesn't exist yet)
        public static System.Windows.Forms.DialogResult ShowOptionsForm(string category, string propertyName, UI.Forms.UpdateSongDelegate updateSongDelegate)
        {
            // Forwards with a null selected attribute, so these callers get the same form creation
            // and delegate handling as the full overload.
            return ShowOptionsForm(category, propertyName, null, updateSongDelegate);
        }
        public static System.Windows.Forms.DialogResult ShowOptionsForm(string category, string propertyName, string selectedAttribute, UI.Forms.UpdateSongDelegate updateSongDelegate)
        {
            // The form is kept in the shared Common.OptionsForm slot so one instance is reused
            // across calls, and the casts below require whatever sits there to be a SettingsForm.
            if (liveLib.Classes.Common.OptionsForm == null)
            {
                liveLib.Classes.Common.OptionsForm = new SettingsForm(updateSongDelegate);
            }
            else
            {
                // A null delegate leaves the previously registered one in place, so a caller that
                // passes null still gets whatever update delegate an earlier call supplied.
                if (updateSongDelegate != null)
                {
                    ((SettingsForm)liveLib.Classes.Common.OptionsForm).SetSongUpdateDelegate(updateSongDelegate);
                }
            }

            // Both category and property name must be non-empty to open the form on that specific
            // setting; if either is null or empty the form opens as a plain modal dialog and
            // selectedAttribute is not used.
            if (!string.IsNullOrEmpty(category) && !string.IsNullOrEmpty(propertyName))
            {
                return ((SettingsForm)liveLib.Classes.Common.OptionsForm).ShowSettingsForm(category, propertyName, selectedAttribute);
            }
            else
            {
                return ((SettingsForm)liveLib.Classes.Common.OptionsForm).ShowDialog();
            }
        }

        // SHOW ADDRESS BOOK FORM (automatically creating the form, if it doesn't exist yet)
        public static System.Windows.Forms.DialogResult ShowAddressBookForm()
        {
            // Follows the same lazy pattern as the options form, keeping one AddressBookForm in
            // Common and showing it modally each time.
            if (liveLib.Classes.Common.AddressBookForm == null)
            {
                liveLib.Classes.Common.AddressBookForm = new AddressBookForm();
            }
            return ((AddressBookForm)liveLib.Classes.Common.AddressBookForm).ShowDialog();
        }

        // INSTALL FONTS - EXTRACTS AND INSTALLS BUILT-IN FONTS
        public static AppResult InstallFonts()
        {
            // Starts as failed so that the unusable-temp-folder branch reports failure without
            // setting the flag again.
            AppResult result = new AppResult();
            result.Successful = false;

            // CREATE TEMP FOLDER
            string folderPath = System.IO.Path.Combine(liveLib.Classes.Common.AppDataFolder, "tmp");
            // The fonts are only written when VerifyDirectory, called with true, reports the tmp
            // folder as usable; otherwise the else branch sets the message and nothing is
            // installed.
            if (liveLib.Classes.Utils.VerifyDirectory(folderPath, true))
            {
                // Each failed font appends its own text, so an empty string after the last font
                // means every font installed; for example, if only Arial fails, failures holds one
                // "Failed to install font." line followed by Arial's message.
                string failures = "";
                string fontPath;

                fontPath = System.IO.Path.Combine(folderPath, "Anonymous.ttf");
                AppResult writeResult = InstallFont(fontPath, Properties.Resources.Anonymous);
                if (AppResult.VerifyResult(writeResult))
                {
                    // For this first font the temporary file is deleted only after a successful
                    // install; on failure it stays in the tmp folder.
                    liveLib.Classes.Utils.DeleteFile(fontPath);
                }
                else
                {
                    failures += "Failed to install font." + Environment.NewLine + liveLib.Classes.AppResult.GetMessage(writeResult);
                }
                fontPath = System.IO.Path.Combine(folderPath, "Arial.ttf");
                writeResult = InstallFont(fontPath, Properties.Resources.Arial);
                if (!AppResult.VerifyResult(writeResult))
                {
                    failures += "Failed to install font." + Environment.NewLine + liveLib.Classes.AppResult.GetMessage(writeResult);
                }
                // From here on each temporary file is deleted whether or not its install
                // succeeded, and the same fontPath variable is reused for the next font.
                liveLib.Classes.Utils.DeleteFile(fontPath);
                fontPath = System.IO.Path.Combine(folderPath, "Everson Latin.ttf");
                writeResult = InstallFont(fontPath, Properties.Resources.Everson_Latin);
                if (!AppResult.VerifyResult(writeResult))
                {
                    failures += "Failed to install font." + Environment.NewLine + liveLib.Classes.AppResult.GetMessage(writeResult);
                }
                liveLib.Classes.Utils.DeleteFile(fontPath);
                fontPath = System.IO.Path.Combine(folderPath, "Excalibur.ttf");
                writeResult = InstallFont(fontPath, Properties.Resources.Excalibur);
                if (!AppResult.VerifyResult(writeResult))
                {
                    failures += "Failed to install font." + Environment.NewLine + liveLib.Classes.AppResult.GetMessage(writeResult);
                }
                liveLib.Classes.Utils.DeleteFile(fontPath);
                fontPath = System.IO.Path.Combine(folderPath, "Newport Gothic.ttf");
                writeResult = InstallFont(fontPath, Properties.Resources.Newport_Gothic);
                if (!AppResult.VerifyResult(writeResult))
                {
                    failures += "Failed to install font." + Environment.NewLine + liveLib.Classes.AppResult.GetMessage(writeResult);
                }
                liveLib.Classes.Utils.DeleteFile(fontPath);
                fontPath = System.IO.Path.Combine(folderPath, "Verdana.ttf");
                writeResult = InstallFont(fontPath, Properties.Resources.Verdana);
                if (!AppResult.VerifyResult(writeResult))
                {
                    failures += "Failed to install font." + Environment.NewLine + liveLib.Classes.AppResult.GetMessage(writeResult);
                }
                liveLib.Classes.Utils.DeleteFile(fontPath);
                fontPath = System.IO.Path.Combine(folderPath, "georgia.ttf");
                writeResult = InstallFont(fontPath, Properties.Resources.georgia);
                if (!AppResult.VerifyResult(writeResult))
                {
                    failures += "Failed to install font." + Environment.NewLine + liveLib.Classes.AppResult.GetMessage(writeResult);
                }
                liveLib.Classes.Utils.DeleteFile(fontPath);
                fontPath = System.IO.Path.Combine(folderPath, "BPmono.ttf");
                writeResult = InstallFont(fontPath, Properties.Resources.BPmono);
                if (!AppResult.VerifyResult(writeResult))
                {
                    failures += "Failed to install font." + Environment.NewLine + liveLib.Classes.AppResult.GetMessage(writeResult);
                }
                liveLib.Classes.Utils.DeleteFile(fontPath);
                fontPath = System.IO.Path.Combine(folderPath, "LiberationMono-Regular.ttf");
                writeResult = InstallFont(fontPath, Properties.Resources.LiberationMono_Regular);
                if (!AppResult.VerifyResult(writeResult))
                {
                    failures += "Failed to install font." + Environment.NewLine + liveLib.Classes.AppResult.GetMessage(writeResult);
                }
                liveLib.Classes.Utils.DeleteFile(fontPath);
                fontPath = System.IO.Path.Combine(folderPath, "MODENINE.ttf");
                writeResult = InstallFont(fontPath, Properties.Resources.MODENINE);
                if (!AppResult.VerifyResult(writeResult))
                {
                    failures += "Failed to install font." + Environment.NewLine + liveLib.Classes.AppResult.GetMessage(writeResult);
                }
                liveLib.Classes.Utils.DeleteFile(fontPath);
                fontPath = System.IO.Path.Combine(folderPath, "saxmono.ttf");
                writeResult = InstallFont(fontPath, Properties.Resources.saxmono);
                if (!AppResult.VerifyResult(writeResult))
                {
                    failures += "Failed to install font." + Environment.NewLine + liveLib.Classes.AppResult.GetMessage(writeResult);
                }
                liveLib.Classes.Utils.DeleteFile(fontPath);
                fontPath = System.IO.Path.Combine(folderPath, "SVBasicManual.ttf");
                writeResult = InstallFont(fontPath, Properties.Resources.SVBasicManual);
                if (!AppResult.VerifyResult(writeResult))
                {
                    failures += "Failed to install font." + Environment.NewLine + liveLib.Classes.AppResult.GetMessage(writeResult);
                }
                liveLib.Classes.Utils.DeleteFile(fontPath);

                // The overall result succeeds only when no font added failure text.
                if (string.IsNullOrEmpty(failures))
                {
                    result.Message = "Successfully installed the fonts.";
                    result.Successful = true;
                }
                else
                {
                    result.Successful = false;
                    // Appends to whatever Message already holds, which on this path has not been
                    // set by this method.
                    result.Message += failures;
                }
            }
            else
            {
                // Reached when VerifyDirectory rejects the folder; Successful stays false from the
                // initial value.
                result.Message = "Failed to write the fonts." + Environment.NewLine + "Unable to create the temp folder.";
            }

            return result;
        }

        /// <summary>
        /// Writes the bytes to fontPath, then registers the file and maps the integer code to an
        /// AppResult. A null or empty path, or a null or empty byte array, returns failure at once
        /// without writing anything or setting a message.
        /// </summary>
        public static AppResult InstallFont(string fontPath, byte[] bytes)
        {
            AppResult result = new AppResult();
            result.Successful = false;

            if (string.IsNullOrEmpty(fontPath))
            {
                return result;
            }
            if (bytes == null || bytes.Length < 1)
            {
                return result;
            }
            // The write result replaces the default one, so if the write fails its own message and
            // failure flag reach the caller and registration is skipped.
            result = liveLib.Classes.Utils.WriteFile(fontPath, bytes);
            if (AppResult.VerifyResult(result))
            {
                int output = InstallFont(fontPath);
                // These codes come from InstallFont(string): -3 means the file is missing, -2
                // means the path is empty, and 0 or any other negative value means registration failed.
                if (output == -3)
                {
                    result.Successful = false;
                    result.Message = "The specified font file does not exist.";
                }
                else if (output == -2)
                {
                    result.Successful = false;
                    result.Message = "No path specified to save the font.";
                }
                else if (output < 1)
                {
                    // For example, AddFontResource returning 0, or the -1 left in place when the
                    // call throws, ends up in this branch with a message naming only the file, not
                    // the folder.
                    result.Successful = false;
                    result.Message = "An error occurred installing font " + System.IO.Path.GetFileName(fontPath) + ".";
                }
                else
                {
                    // Any value of 1 or more counts as success, matching AddFontResource's return
                    // of the number of fonts added from the file.
                    result.Message = "Successfully installed font " + System.IO.Path.GetFileName(fontPath) + ".";
                    result.Successful = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the AddFontResource result, or -2 for an empty path, -3 for a file that does not
        /// exist, and -1 when the call throws. The exception is logged and not rethrown, so callers
        /// must check the code.
        /// </summary>
        public static int InstallFont(string fontPath)
        {
            // Holds -1 unless the GDI call completes, so a caught exception yields a value the
            // caller treats as failure.
            int returnValue = -1;

            if (string.IsNullOrEmpty(fontPath))
            {
                return -2;
            }
            // The existence check comes after the empty-path check, so a null path returns -2
            // rather than reaching File.Exists.
            if (!System.IO.File.Exists(fontPath))
            {
                return -3;
            }

            try
            {
                // The GDI call reads the font from this path, which is why the byte overload
                // writes the file before calling this method.
                returnValue = AddFontResourceA(fontPath); 
            }
            catch (System.Exception ex)
            {
                Logger.WriteToLog(ex);
            }

            return returnValue;
        }
    }
}
