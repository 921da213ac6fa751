/*
 * Gives the MvvmCross JSON localisation plugin the list of text files to load. It reflects over
 * this assembly for view model types, then adds the fixed help names and a Shared file, and each
 * key maps to a file of the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.Plugins.JsonLocalisation;
using System.Reflection;

namespace FenmeVia.Core.ApplicationObjects
{
    /// <summary>
    /// Builds the JSON text catalogue under the FenmeVia namespace and the FenmeVia/Text folder:
    /// one file per view model, plus help files and "Shared".
    /// </summary>
    public class TextProviderBuilder
        : MvxTextProviderBuilder
    {
        /// <summary>
        /// These names have no matching view model type but still need a text file; repeats such as
        /// HelpAccount are harmless because entries are written through the indexer.
        /// </summary>
        private static readonly List<string> HelpFileList;

        static TextProviderBuilder()
        {
            HelpFileList = new List<string>
                {
                    "HelpAccount",
                    "HelpCapture",
                    "HelpDescribe",
                    "HelpPlayback",
                    "HelpRecordAudio",
                    "HelpRecordPhoto",
                    "HelpReport",
                    "HelpReportPolice",
                    "HelpReportPrivate",
                    "HelpAccount",
                    "HelpStatementRecordCrime",
                    "HelpStatementRecordGeneral",
                    "HelpCaptureViewModel",
                    "HelpDescribeViewModel",
                    "HelpReportViewModel",
                    "ReportPoliceHelpViewModel",
                    "AccountHelpViewModel",
                    "AddCommentaryAudioReviewHelpViewModel",
                    "CaptureAudioHelpViewModel",
                    "CapturePhotoHelpViewModel",
                    "CaptureVideoHelpViewModel",
                    "DescribeAudioCrimeStatementHelpViewModel",
                    "DescribeAudioStatementHelpViewModel",
                    "RegisterHelpViewModel",
                    "LoginHelpViewModel",
                    "WelcomeHelpViewModel",
                    "ReportFileHelpViewModel",
                    "ReportFilePreviewAndSendHelpViewModel",
                    "ReportHateHelpViewModel",
                    "SelectMediaReviewHelpViewModel",
                    "SpecialistSupportViewModel"
                };
        }

        public TextProviderBuilder()
            :base("FenmeVia", "FenmeVia/Text")
        {
        }

        protected override IDictionary<string, string> ResourceFiles
        {
            get

            {
                // Takes every type in this assembly whose name ends in ViewModel and does not
                // start with Base, keyed by its simple name. LoginViewModel maps to
                // LoginViewModel, and BaseViewModel is skipped. ToDictionary throws if two such
                // types share a name across namespaces.
                var dictionary = this.GetType().Assembly.GetTypes().Where(t => t.Name.EndsWith("ViewModel"))
                                     .Where(t => !t.Name.StartsWith("Base"))
                                     .ToDictionary(t => t.Name, t => t.Name);

                foreach (var item in HelpFileList)
                {
                    // The indexer overwrites, so a help name equal to a reflected type name does
                    // not throw as Add would.
                    dictionary[item] = item;
                }

                dictionary["Shared"] = "Shared";

                return dictionary;
            }
        }
    }
}
