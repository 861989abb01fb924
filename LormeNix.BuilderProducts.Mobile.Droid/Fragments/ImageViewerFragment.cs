/*
 * Full-screen viewer that shows one bitmap from a list and lets the user pan, pinch-zoom and swipe
 * between images. SetImages must run before OnCreateView, which reads the chosen bitmap and the
 * list. OnTouch stores the view's fitted matrix as a baseline on the first touch after SetImages.
 * It then runs a small none/drag/zoom state machine that edits a working matrix and writes it back
 * to the ImageView after every event. A horizontal swipe changes the image only while the
 * displayed matrix still equals the baseline, that is, while the image is not panned or zoomed.
 * The back button raises BackClicked, and reset-zoom puts the baseline matrix back.
 */
#nullable enable
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.Mobile.Droid.Fragments
{
    public sealed class ImageViewerFragment : Fragment, View.IOnTouchListener
    {
        //
        // Events
        //
        public event EventHandler? BackClicked;

        //
        // Fields
        //
        Matrix _matrix = new Matrix();
        /// <summary>
        /// Matrix at the start of the current gesture; each Move rebuilds _matrix from it, so
        /// offsets and scales are measured from the gesture start instead of adding up per event.
        /// </summary>
        Matrix? _savedMatrix = new Matrix();
        /// <summary>
        /// Finger-down point; drag moves translate by the distance from here.
        /// </summary>
        PointF? _start = new PointF();
        /// <summary>
        /// Midpoint between the two fingers, used as the zoom pivot.
        /// </summary>
        PointF? _mid = new PointF();
        /// <summary>
        /// Finger spacing at the second finger's down; the zoom factor is the current spacing
        /// divided by this.
        /// </summary>
        float _previousDist = 1f;
        /// <summary>
        /// Replaced by the baseline scale on the first touch, while the maximum has that scale
        /// added to it; for example, a baseline of 0.5 gives limits of 0.5 and 10.5.
        /// </summary>
        float _minZoom = 1f;
        float _maxZoom = 10f;
        View? _imageViewer;
        ImageButton? _backButton;
        TextView? _imageNumber;
        Button? _resetZoomButton;
        ImageView? _imageView;
        Bitmap? _selectedImage;
        int _selectedImageIndex;
        List<Bitmap>? _images;
        Matrix? _initialMatrix;
        /// <summary>
        /// Holds one of _stateNone, _stateDrag or _stateZoom.
        /// </summary>
        int _state;
        /// <summary>
        /// X position of a down event on an unzoomed image, compared on release to detect a swipe.
        /// </summary>
        float _viewSwipeStartX;

        static readonly int _stateNone = 0;
        static readonly int _stateDrag = 1;
        static readonly int _stateZoom = 2;
        /// <summary>
        /// Pinch spacings of 2 pixels or less are ignored; this also keeps _previousDist from being
        /// near zero when it is used as a divisor.
        /// </summary>
        static readonly float _distTol = 2f;
        /// <summary>
        /// A swipe must move more than 125 pixels horizontally to change image.
        /// </summary>
        static readonly float _imageSwipeTolerance = 125;

        //
        // Methods
        //
        public void SetImages(int selectedImageIndex, List<Bitmap>? images)
        {
            //
            // Set the current image and index
            //
            _images = images!;
            _selectedImageIndex = selectedImageIndex;
            _selectedImage = _images[selectedImageIndex];

            // Clearing the baseline makes the next touch capture the matrix fitted to the new
            // image.
            _initialMatrix = null;
        }
        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            // Use this to return your custom view for this Fragment
            _imageViewer = inflater.Inflate(Resource.Layout.fragment_image_viewer, container, false);

            _backButton = _imageViewer.FindViewById(Resource.Id.backButton) as ImageButton;
            _imageNumber = _imageViewer.FindViewById(Resource.Id.imageNumberTextView) as TextView;
            _resetZoomButton = _imageViewer.FindViewById(Resource.Id.resetZoomButton) as Button;
            _imageView = _imageViewer.FindViewById(Resource.Id.imageView) as ImageView;

            _imageView.SetImageBitmap(_selectedImage);
            _imageView.SetOnTouchListener(this);

            // Label is one-based; for example, index 0 of 3 images shows "1/3".
            _imageNumber.Text = $"{_selectedImageIndex + 1}/{_images!.Count}";

            _imageNumber.Visibility = _images!.Count > 1 ? ViewStates.Visible : ViewStates.Invisible;

            _backButton.Click += _backButton_Click;
            _resetZoomButton.Click += _resetZoomButton_Click;

            return _imageViewer;
        }

        public bool OnTouch(View? v, MotionEvent? e)
        {
            // Matrix scale type is needed for ImageMatrix assignments to take effect; until the
            // first touch the view places the bitmap with its layout scale type.
            _imageView!.SetScaleType(ImageView.ScaleType.Matrix);

            if (_initialMatrix == null)
            {
                //
                // Set the initial matrix
                //

                _initialMatrix = new Matrix();
                _initialMatrix.Set(_imageView.ImageMatrix);

                float[] initialValues = new float[9];
                _initialMatrix.GetValues(initialValues);

                // The baseline's X scale is the fitted scale, used as the lowest zoom allowed.
                _minZoom = initialValues[Matrix.MscaleX];
                _maxZoom += _minZoom;
            }

            //
            // Switch based on action type
            //
            var action = e!.Action & MotionEventActions.Mask;
            // Masking the action removes the pointer-index bits, so PointerDown and PointerUp
            // match whichever finger caused them.
            switch (action)
            {
                case MotionEventActions.Down:
                    // Dragging is allowed only once the image is moved or zoomed away from the
                    // baseline; otherwise the touch may be a swipe, so only its start X is kept.
                    if (!_imageView.ImageMatrix!.Equals(_initialMatrix))
                    {
                        _start!.X = e.GetX();
                        _start.Y = e.GetY();
                        _state = _stateDrag;
                    }
                    else
                    {
                        _viewSwipeStartX = e.GetX();
                    }

                    // Both matrices start from what is displayed, so a later Move or pinch
                    // continues from the current view.
                    _matrix.Set(_imageView.ImageMatrix);
                    _savedMatrix!.Set(_matrix);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.PointerUp:
                    {
                        _state = _stateNone;

                        // Any finger lifting ends the gesture; if the image is still at the
                        // baseline, the release is handled as a swipe.
                        if (_imageView.ImageMatrix!.Equals(_initialMatrix))
                        {
                            // Positive means the finger moved right and goes to the previous
                            // image; for example, a start of 400 and an end of 200 gives -200 and
                            // goes to the next image. Both directions stop at the ends of the
                            // list.
                            float swipeDistance = e.GetX() - _viewSwipeStartX;
                            if (swipeDistance > _imageSwipeTolerance)
                            {
                                _selectedImageIndex = _selectedImageIndex > 0 ? _selectedImageIndex - 1 : _selectedImageIndex;
                            }
                            else if (swipeDistance < -_imageSwipeTolerance)
                            {
                                _selectedImageIndex = _selectedImageIndex < _images!.Count - 1 ? _selectedImageIndex + 1 : _selectedImageIndex;
                            }

                            _imageNumber!.Text = $"{_selectedImageIndex + 1}/{_images!.Count}";
                            _selectedImage = _images![_selectedImageIndex];
                            _imageView.SetImageBitmap(_selectedImage);

                            //
                            // Reset matrix
                            //
                            var bitmapBounds = new RectF(0, 0, _selectedImage.Width, _selectedImage.Height);
                            // Target area is the view's width less horizontal padding and its full
                            // height; the bitmap is centred and scaled to fit it.
                            var imageViewBounds = new RectF(0, 0, _imageView.Width - (_imageView.PaddingRight + _imageView.PaddingLeft), _imageView.Height);
                            _matrix.SetRectToRect(bitmapBounds, imageViewBounds, Matrix.ScaleToFit.Center);

                            // The fitted matrix becomes the new baseline, so the next swipe check
                            // compares against the new image's resting position.
                            _initialMatrix.Set(_matrix);
                        }
                        break;
                    }
                case MotionEventActions.PointerDown:
                    {
                        // Zoom starts only when the second finger is more than the tolerance away
                        // from the first.
                        _previousDist = GetDistance(e);

                        if (_previousDist > _distTol)
                        {
                            _savedMatrix!.Set(_matrix);
                            _mid = GetMidPoint(e);
                            _state = _stateZoom;
                        }
                        break;
                    }
                case MotionEventActions.Move:
                    {
                        if (_state == _stateDrag)
                        {
                            // Reset to the gesture-start matrix, then shift by the total finger
                            // movement since _start.
                            _matrix.Set(_savedMatrix);
                            _matrix.PostTranslate(e.GetX() - _start!.X, e.GetY() - _start.Y);
                        }
                        else if (_state == _stateZoom)
                        {
                            float distance = GetDistance(e);
                            if (distance > _distTol)
                            {
                                _matrix.Set(_savedMatrix);

                                float[] values = new float[9];
                                _matrix.GetValues(values);

                                // Limits are divided by the current scale, so the product stays in
                                // range; for example, a scale of 2 with limits 1 and 11 allows
                                // factors from 0.5 to 5.5, and a factor of 3 gives a total scale
                                // of 6.
                                float max = _maxZoom / values[Matrix.MscaleX];
                                float min = _minZoom / values[Matrix.MscaleX];

                                float scale = Math.Max(Math.Min(distance / _previousDist, max), min);

                                _matrix.PostScale(scale, scale, _mid!.X, _mid.Y);
                            }
                        }
                        break;
                    }
            }

            // Writing the matrix on every event and returning true consumes the touch, so this
            // listener receives the rest of the gesture's events.
            _imageView.ImageMatrix = _matrix;
            return true;
        }

        /// <summary>
        /// Reads pointers 0 and 1, so it is only called where a second finger is down.
        /// </summary>
        private float GetDistance(MotionEvent motionEvent)
        {
            float x = motionEvent.GetX(0) - motionEvent.GetX(1);
            float y = motionEvent.GetY(0) - motionEvent.GetY(1);

            return (float)Math.Sqrt(x * x + y * y);
        }

        private PointF GetMidPoint(MotionEvent motionEvent)
        {
            float x = motionEvent.GetX(0) + motionEvent.GetX(1);
            float y = motionEvent.GetY(0) + motionEvent.GetY(1);

            return new PointF(x / 2, y / 2);
        }

        void _backButton_Click(object? sender, EventArgs e)
        {
            BackClicked?.Invoke(this, EventArgs.Empty);
        }

        void _resetZoomButton_Click(object? sender, EventArgs e)
        {
            // Only the displayed matrix is reset; the next Down reloads _matrix from ImageMatrix,
            // so later gestures start from the baseline.
            _imageView!.ImageMatrix = _initialMatrix;
        }
    }
}
