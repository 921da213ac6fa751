/*
 * Audio statement screen. It passes the audio media type with the VideoStatement item type and
 * statement kind to the shared base, and sends help to its own key.
 */
using FenmeVia.Core.Enums;
using FenmeVia.Core.Models;

namespace FenmeVia.Core.ViewModels.Describe.AudioStatement
{
    public class DescribeAudioStatementViewModel
        : BaseAudioStatementViewModel
    {
        public DescribeAudioStatementViewModel()
			: base(MediaType.eAudio, MediaItemType.VideoStatement, Enums.WhatToDo.VideoStatement)
        {
        }

		public override void DoHelp()
		{
            ShowGeneralHelp("DescribeAudioStatementHelpViewModel");
		}
    }
}
