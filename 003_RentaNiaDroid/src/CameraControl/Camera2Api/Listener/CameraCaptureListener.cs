/*
 * A state machine driven by the preview's capture results. Partial and completed results both go
 * to Process, which checks owner.State and reads the autofocus and exposure states. It then moves
 * State forward or calls back into Camera2ApiService to run the precapture sequence or take the
 * still picture. In any other state, results are ignored.
 */
using Android.Hardware.Camera2;

namespace RentaNia.Droid.CameraControl.Camera2Api.Listener
{
    /// <summary>
    /// Drives the still capture from the preview's results, by the service's State: waiting for
    /// the focus lock (then, with exposure settled, the picture, else the precapture sequence),
    /// waiting for the precapture to start, then for it to end.
    /// </summary>
    public class CameraCaptureListener : CameraCaptureSession.CaptureCallback
    {
        private readonly Camera2ApiService owner;

        public CameraCaptureListener(Camera2ApiService owner)
        {
            this.owner = owner;
        }

        public override void OnCaptureProgressed(CameraCaptureSession session, CaptureRequest request, CaptureResult partialResult)
        {
            Process(partialResult);
        }

        public override void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result)
        {
            Process(result);
        }

        private void Process(CaptureResult result)
        {
            switch (owner.State)
            {
                case CameraConstants.StateWaitingLock:
                {
                    var afState = result.Get(CaptureResult.ControlAfState);
                    // A null AF state means the result reports no autofocus, so there is nothing
                    // to wait for. AF states other than the two locked ones do nothing, and the
                    // next result is checked.
                    if (afState == null)
                    {
                        TakePicture();
                    }
                    else if ((int)afState == (int)ControlAFState.FocusedLocked || (int)afState == (int)ControlAFState.NotFocusedLocked)
                    {
                        var aeState = result.Get(CaptureResult.ControlAeState);
                        // A missing AE state is treated like a converged one.
                        if (aeState == null || (int)aeState == (int)ControlAEState.Converged)
                        {
                            TakePicture();
                        }
                        else
                        {
                            // Focus is locked but exposure has not settled. The owner runs the
                            // precapture sequence, and State is not changed here.
                            owner.RunPrecaptureSequence();
                        }
                    }
                    break;
                }
                case CameraConstants.StateWaitingPrecapture:
                {
                    var aeState = result.Get(CaptureResult.ControlAeState);
                    // Precapture or FlashRequired shows the sequence has started; only then does
                    // the wait move on to its end.
                    if (aeState == null || (int)aeState == (int)ControlAEState.Precapture || (int)aeState == (int)ControlAEState.FlashRequired)
                    {
                        owner.State = CameraConstants.StateWaitingNonPrecapture;
                    }
                    break;
                }
                case CameraConstants.StateWaitingNonPrecapture:
                {
                    var aeState = result.Get(CaptureResult.ControlAeState);
                    // Any AE state other than Precapture, or none at all, counts as the end of the
                    // sequence.
                    if (aeState == null || (int)aeState != (int)ControlAEState.Precapture)
                    {
                        TakePicture();
                    }
                    break;
                }
            }
        }

        private void TakePicture()
        {
            // State changes before the capture starts. Later results then match no case and cannot
            // trigger a second capture.
            owner.State = CameraConstants.StatePicktureTaken;
            owner.CaptureStillPicture();
        }
    }
}
