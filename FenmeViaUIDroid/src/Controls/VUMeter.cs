using Android.Content;
using Android.Media;
using Android.Views;

namespace FenmeVia.UI.Droid.Controls
{
    /// <summary>
    /// Shows the recorder's input level.
    /// </summary>
    public class VUMeter : View
    {
        private MediaRecorder _recorder;

        public VUMeter(Context context)
            : base(context)
        {
        }

        public void SetRecorder(MediaRecorder recorder)
        {
            _recorder = recorder;
        }

        public int Level
        {
            // Zero while no recorder is set. MaxAmplitude returns the peak since its previous
            // call, so each read of Level resets it.
            get { return _recorder == null ? 0 : _recorder.MaxAmplitude; }
        }
    }
}
