/*
 * Audio crime statement screen. It passes the audio media type and crime statement kinds to the
 * shared statement base, and sends help to its own key.
 */
using FenmeVia.Core.Enums;
using FenmeVia.Core.Models;

namespace FenmeVia.Core.ViewModels.Describe.AudioStatement
{
    public class DescribeAudioCrimeStatementViewModel
        : BaseAudioStatementViewModel
    {
        public DescribeAudioCrimeStatementViewModel()
            : base(MediaType.eAudio, MediaItemType.CrimeStatement, Enums.WhatToDo.CrimeStatement)
        {
        }

		public override void DoHelp()
		{
            ShowGeneralHelp("DescribeAudioCrimeStatementHelpViewModel");
		}
    }
}
