/*
 * Offers two navigation commands from an options screen. One opens DescribeAudioStatementViewModel
 * and the other opens DescribeAudioCrimeStatementViewModel. Each command getter builds a fresh
 * MvxCommand on every read, and neither command passes parameters to the view model it opens.
 */
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.ViewModels.Describe.AudioStatement;

namespace FenmeVia.Core.ViewModels.Describe.VideoStatement
{
    public class DescribeAudioStatementOptionsViewModel : BaseDescribeViewModel
    {
        public IMvxCommand PrepareToRecordCommand
        {
            get
            {
                return new MvxCommand(DoPrepareToRecord);
            }
        }

        void DoPrepareToRecord()
        {
            ShowViewModel<DescribeAudioStatementViewModel>();
        }

        public IMvxCommand CrimeStatementCommand
        {
            get
            {
                return new MvxCommand(DoCrimeStatement);
            }
        }

        void DoCrimeStatement()
        {
            ShowViewModel<DescribeAudioCrimeStatementViewModel>();
        }
    }
}
