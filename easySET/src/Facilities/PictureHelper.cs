/*
 * Supplies the icons for event-group filters and the company logo. The three bitmap arrays are
 * parallel tables indexed by the integer value of an EventGroupName, one colour per IconState, and
 * both filter lookups read them, returning a blank 1×1 bitmap where no entry exists. The logo
 * comes from a file path in the application settings, with the built-in logo as the fallback, and
 * VerifyLogoImage checks that path ahead of use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DeviceLogs.Discontinuous;
using log4net;

namespace easySET.Facilities
{
    static class PictureHelper
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region picture arrays
        /// <summary>
        /// The index equals the EventGroupName value and slot 0 holds a placeholder; the orange set
        /// serves Selected. Adding a group means adding its bitmap at the same position in all
        /// three arrays.
        /// </summary>
        private static readonly Bitmap[] DiscontiPicsOrange =
        {
            Properties.Resources.platzhalter,
            Properties.Resources.orange_Akku,
            Properties.Resources.orange_Compliance,
            Properties.Resources.orange_Anfeuchter,
            Properties.Resources.orange_Tastensperre,
            Properties.Resources.orange_Ein_Ausschaltvorgaenge,
            Properties.Resources.orange_Parameter,
            Properties.Resources.orange_Service,
            Properties.Resources.orange_Messwert,
            Properties.Resources.orange_Technische_Alarme,
            Properties.Resources.orange_Beatmungsalarme,
            Properties.Resources.orange_Therapieinformationen,
            Properties.Resources.orange_Benutzerdefiniert,
            Properties.Resources.orange_geraetefehler,
            Properties.Resources.orange_Bedienvorgaenge
        };

        /// <summary>
        /// White set for Unselected, in the same order as the orange array.
        /// </summary>
        private static readonly Bitmap[] DiscontiPicsWhite =
        {
            Properties.Resources.platzhalter,
            Properties.Resources.white_Akku,
            Properties.Resources.white_Compliance,
            Properties.Resources.white_Anfeuchter,
            Properties.Resources.white_Tastensperre,
            Properties.Resources.white_Ein_Ausschaltvorgaenge,
            Properties.Resources.white_Parameter,
            Properties.Resources.white_Service,
            Properties.Resources.white_Messwert,
            Properties.Resources.white_Technische_Alarme,
            Properties.Resources.white_Beatmungsalarme,
            Properties.Resources.white_Therapieinformationen,
            Properties.Resources.white_Benutzerdefiniert,
            Properties.Resources.white_geraetefehler,
            Properties.Resources.white_Bedienvorgaenge
        };

        /// <summary>
        /// Grey set for Inactive, in the same order again.
        /// </summary>
        private static readonly Bitmap[] DiscontiPicsGrey =
        {
            Properties.Resources.platzhalter,
            Properties.Resources.grey_Akku,
            Properties.Resources.grey_Compliance,
            Properties.Resources.grey_Anfeuchter,
            Properties.Resources.grey_Tastensperre,
            Properties.Resources.grey_Ein_Ausschaltvorgaenge,
            Properties.Resources.grey_Parameter,
            Properties.Resources.grey_Service,
            Properties.Resources.grey_Messwert,
            Properties.Resources.grey_Technische_Alarme,
            Properties.Resources.grey_Beatmungsalarme,
            Properties.Resources.grey_Therapieinformationen,
            Properties.Resources.grey_Benutzerdefiniert,
            Properties.Resources.grey_geraetefehler,
            Properties.Resources.grey_Bedienvorgaenge
        };
        #endregion

        /// <summary>
        /// Returns one image per group in input order, so the list lines up with groupNames; for
        /// example, groups with values 2 and 99 in state Selected give the orange image at index 2
        /// and then a blank bitmap.
        /// </summary>
        public static List<Image> GetFilterPicturesToEntryTypes(IList<EventGroupName> groupNames, IconState state)
        {
            List<Image> retList = new List<Image>();

            foreach (var e in groupNames)
            {
                // The array entries are shared instances, so callers receive the same Bitmap
                // objects on every call.
                if (state == IconState.Selected && (int)e < DiscontiPicsOrange.Length)
                {
                    retList.Add(DiscontiPicsOrange[(int)e]);
                    continue;
                }
                if (state == IconState.Unselected && (int)e < DiscontiPicsWhite.Length)
                {
                    retList.Add(DiscontiPicsWhite[(int)e]);
                    continue;
                }
                if (state == IconState.Inactive && (int)e < DiscontiPicsGrey.Length)
                {
                    retList.Add(DiscontiPicsGrey[(int)e]);
                    continue;
                }
                // A fresh 1×1 bitmap for each unmatched group keeps the list length equal to the
                // input count.
                retList.Add(new Bitmap(1, 1));
            }
            return retList;
        }

        /// <summary>
        /// Single-group form of the same lookup, with the same blank fallback.
        /// </summary>
        public static Image GetFilterPictureToEntryType(EventGroupName entryType, IconState state)
        {
            if (state == IconState.Selected && (int)entryType < DiscontiPicsOrange.Length)
            {
                return DiscontiPicsOrange[(int)entryType];
            }
            if (state == IconState.Unselected && (int)entryType < DiscontiPicsWhite.Length)
            {
                return DiscontiPicsWhite[(int)entryType];
            }
            if (state == IconState.Inactive && (int)entryType < DiscontiPicsGrey.Length)
            {
                return DiscontiPicsGrey[(int)entryType];
            }
            return new Bitmap(1, 1);
        }

        /// <summary>
        /// Selects the colour set: Selected is orange, Unselected white, Inactive grey.
        /// </summary>
        public enum IconState
        {
            Selected,
            Unselected,
            Inactive
        }

        /// <summary>
        /// An empty CompanyLogoPath setting means the built-in logo; any load failure is logged and
        /// also falls back to it, so a bad file yields the default image instead of an exception.
        /// </summary>
        public static Image LoadLogoImage()
        {
            if(Properties.Settings.Default.CompanyLogoPath == String.Empty)
            {
                return Properties.Resources.Logo_Quateno_650px;
            }
            else
            {
                try
                {
                    // Image.FromFile keeps the file locked for as long as the returned image
                    // lives.
                    return Image.FromFile(Properties.Settings.Default.CompanyLogoPath);
                }
                catch (Exception)
                {
                    Log.Error("Fehler, der in den Settings abgelegte Pfad für das alternative Firmenlogo ist nicht mehr gültig, bzw. die darauf verweisende Datei ist beschädigt. Pfad: " + Properties.Settings.Default.CompanyLogoPath);
                    return Properties.Resources.Logo_Quateno_650px;
                }
            }
        }

        /// <summary>
        /// Returns true when no custom path is set or the file loads, and false when the file is
        /// missing or fails to load, with the reason logged.
        /// </summary>
        public static bool VerifyLogoImage()
        {
            if(Properties.Settings.Default.CompanyLogoPath != String.Empty)
            {
                try
                {
                    if (System.IO.File.Exists(Properties.Settings.Default.CompanyLogoPath))
                    {
                        // Loaded only to see whether it throws; the image itself is not used.
                        Image.FromFile(Properties.Settings.Default.CompanyLogoPath);
                    }
                    else
                    {
                        Log.Error("Fehler, der in den Settings abgelegte Pfad für das alternative Firmenlogo exisitert nicht mehr. Pfad: " + Properties.Settings.Default.CompanyLogoPath);
                        return false;
                    }                    
                }
                catch (Exception)
                {
                    Log.Error("Fehler, der in den Settings abgelegte Pfad für das alternative Firmenlogo verweist auf eine beschädigte Datei. Pfad: " + Properties.Settings.Default.CompanyLogoPath);
                    return false;
                }
            }
            return true;
        }
    }
}
