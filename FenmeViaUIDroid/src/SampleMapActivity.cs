/*
 * Lets the user pick a point on a Google map and pass it to the map coordinator service. OnCreate
 * reads which screen opened the map from the intent, wires three buttons and asks for the map
 * asynchronously. OnMapReady then hooks the click events, shows the default point and moves to the
 * last known location if there is one. A map click drops one draggable pin and reveals Continue,
 * which sends the pin's position with the origin type. The geocode button looks up the typed place
 * name on a worker thread and moves the camera back on the UI thread.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Java.IO;
using FenmeVia.Core;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;
using FenmeVia.Core.Server.Enums;
using FenmeVia.Core.Services;
using Address = Android.Locations.Address;

namespace FenmeVia.UI.Droid
{
    /// <summary>
    /// NoHistory keeps the activity out of the back stack once the user leaves it. Orientation and
    /// screen size changes are handled in place, so rotation does not recreate the activity or lose
    /// the marker.
    /// </summary>
    [Activity (Label = "@string/activity_label_samplemap", ConfigurationChanges=ConfigChanges.Orientation | ConfigChanges.ScreenSize, Theme="@android:style/Theme.NoTitleBar", NoHistory =true)]
	public class SampleMapActivity : Activity, IOnMapReadyCallback
	{
		/// <summary>
		/// Set only in OnMapReady and cleared by TearDownMap or OnDestroy; null means the map has
		/// not arrived, which MoveCameraToLocation and SetUpMapIfNeeded check for.
		/// </summary>
		private GoogleMap _map;
		/// <summary>
		/// The one pin the user dropped; Continue sends its position.
		/// </summary>
		private Marker _marker;
	    /// <summary>
	    /// Passed to the coordinator so it knows which screen opened the map; parsed from the
	    /// "LoadedFrom" intent extra.
	    /// </summary>
	    private MapsCoordinatorLoadedFromType _mapsCoordinatorLoadedFromType;

	    /// <summary>
	    /// Camera target at zoom 15 until a current location is known, and where the view stays if
	    /// the location service has none.
	    /// </summary>
	    private static readonly LatLng DefaultLocation = new LatLng (51.511214, -0.119824);

		/// <summary>
		/// Called back by the map fragment once the GetMapAsync request made in SetUpMapIfNeeded
		/// completes.
		/// </summary>
		public void OnMapReady (GoogleMap googleMap)
		{
			// Unhooks the click handlers from any map already held, so a repeated callback never
			// leaves the handlers subscribed twice.
			TearDownMap ();

			_map = googleMap;
			// The default view is set first; a known current location then replaces it.
			SetUpMap ();
            CenterMapOnCurrentLocation();
		}

        protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

            // The layout must be set before the setup methods below look up their buttons and the
            // map fragment.
            SetContentView(Resource.Layout.SimpleMapView);

	        if (Intent.Extras != null)
	        {
                if(Intent.Extras.ContainsKey("LoadedFrom"))
                {
                    var loadedFrom = Intent.Extras.GetString("LoadedFrom");

                    // An unknown or unparsable "LoadedFrom" value falls back to Unknown; with no
                    // extra at all the field keeps its default.
                    if (!MapsCoordinatorLoadedFromType.TryParse(loadedFrom, out _mapsCoordinatorLoadedFromType))
                        _mapsCoordinatorLoadedFromType = MapsCoordinatorLoadedFromType.Unknown;
                }
            }

            SetupContinueButton();

            SetupGeocodeButton();
      
            SetupZoomCurrentLocationButton();
            // OnResume calls this as well; once OnMapReady has stored a map, the later call does
            // nothing.
            SetUpMapIfNeeded();
	    }

		protected override void OnDestroy ()
		{
			if (_map != null)
			{
				_map.Dispose();
				_map = null;
			}

			if (_marker != null)
			{
				_marker.Dispose();
			}

			base.OnDestroy ();
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			SetUpMapIfNeeded ();

            // Paired with StopListening in OnPause, so the location service listens only while the
            // activity is in the foreground.
            Mvx.Resolve<ILocationService>().StartListening();
		}

		protected override void OnPause ()
		{
            Mvx.Resolve<ILocationService>().StopListening();

            base.OnPause ();
		}

		private void MoveCameraToLocation(LatLng pos)
		{
		    // Returns early when the map has not arrived yet, for example if the zoom button is
		    // pressed before OnMapReady.
		    if (pos == null || _map == null)
		        return;

	        var cameraLocation = CameraUpdateFactory.NewLatLngZoom (pos, 15);
	        _map.MoveCamera (cameraLocation);
		}

		private void SetUpMapIfNeeded ()
		{
			if (_map != null)
		        return;

		    var mapFragment = (MapFragment) FragmentManager.FindFragmentById(Resource.Id.SampleMapView);

		    mapFragment.GetMapAsync (this);
		}

		private void TearDownMap ()
		{
			if (_map != null)
			{
			    // The handlers come off before the reference is dropped, so the old map no longer
			    // calls into this activity.
			    _map.MapClick -= OnMapClick;
			    _map.MarkerClick -= OnMarkerClick;
			    _map = null;
			}
		}

		private void SetUpMap ()
		{
			var cameraLocation = CameraUpdateFactory.NewLatLngZoom(DefaultLocation, 15);
            _map.MoveCamera(cameraLocation);

            _map.MapClick += OnMapClick;
            _map.MarkerClick += OnMarkerClick;
		}

        private void OnMapClick(object sender, GoogleMap.MapClickEventArgs e)
        {
			// Removing the earlier pin first keeps at most one marker on the map.
			if (_marker != null)
			{
				_marker.Remove ();
				_marker = null;
			}

			if (_marker == null)
			{
				var pos = e.Point;

			    var icon = BitmapDescriptorFactory.FromResource(Resource.Drawable.ic_red_pin);

                var markerOptions = new MarkerOptions()
					.SetSnippet("Location")
					.SetPosition(pos)
					.SetTitle("Marker")
					.Draggable(true)
                    .SetIcon(icon);

                _marker = _map.AddMarker(markerOptions);

                // Continue is shown only once AddMarker returned a marker, and it stays visible
                // for later drops.
                if (_marker != null)
			    {
			        var continueButton = FindViewById<Button>(Resource.Id.ContinueButton);

                    continueButton.Visibility = ViewStates.Visible;
			    }
            }
        }


        private void OnMarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            e.Marker.Equals(_marker);
            var pos = e.Marker.Position;
        }


		private void CenterMapOnCurrentLocation()
		{
            var location = this.LocationService.BestLastLocation;

            if (location == null)
                return;

		    var pos = new LatLng(location.Latitude, location.Longitude);

            MoveCameraToLocation(pos);
		}

        private void SetupContinueButton()
        {
            var continueButton = FindViewById<Button>(Resource.Id.ContinueButton);
            // Invisible rather than Gone keeps the button's space in the layout, so it appears
            // without shifting other views.
            continueButton.Visibility = ViewStates.Invisible;
            continueButton.Click += OnContinueButtonOnClick;
        }

        private void OnContinueButtonOnClick(object sender, System.EventArgs e)
        {
            // The position is read at click time, so a pin the user dragged after dropping it is
            // sent where it now lies.
            if (_marker != null)
            {
                var location = new GeoLocation(_marker.Position.Latitude, _marker.Position.Longitude);


                Mvx.Resolve<IMapCoordinatorService>().DirectFromMap(_mapsCoordinatorLoadedFromType, location);
			}
			else
			{
			    // With no pin, nothing is sent and the user is told to drop one.
			    Mvx.Resolve<IErrorReporter>().ReportError("You must drop a marker onto the map");
			}
		}

        private void SetupGeocodeButton()
        {
            var geocodeButton = FindViewById<Button>(Resource.Id.GeocodeButton);
            geocodeButton.Click += GeocodeButtonOnClick;
        }

        private void GeocodeButtonOnClick(object sender, System.EventArgs eventArgs)
        {
            // Geocoder lookups block, so each press runs the lookup on a new thread instead of the
            // UI thread.
            var thread = new System.Threading.Thread(GeocodeLocationName);
            thread.Start();
        }

        private void SetupZoomCurrentLocationButton()
        {
            var zoomButton = FindViewById<Button>(Resource.Id.ZoomCurrentLocationButton);
            zoomButton.Click += (sender, e) =>
            {
                CenterMapOnCurrentLocation();
            };
        }

        protected ILocationService LocationService
	    {
	        get { return Mvx.Resolve<ILocationService>(); }
	    }

        private void GeocodeLocationName()
        {
            var geocoder = new Geocoder(this);

            var textView = FindViewById<TextView>(Resource.Id.LocationNameTextView);
            System.Collections.Generic.IList<Address> addresses = null;

            try
            {
                // At most one match is asked for; no result (an empty list, or null with no
                // backend service) leaves the camera where it is.
                addresses = geocoder.GetFromLocationName(textView.Text, 1);

                // The camera may only be moved on the UI thread, so the move is wrapped in an
                // action that captures the lookup result.
                System.Action moveToFirstAddress = () =>
                {
                    if (addresses == null)
                        return;

                    var found = System.Linq.Enumerable.ToList(addresses);

                    if (System.Linq.Enumerable.Any(found))
                        MoveCameraToLocation(new LatLng(found[0].Latitude, found[0].Longitude));
                };

                    // This runs only if the lookup returned. An IOException from the geocoder is
                    // caught and ignored, so a failed lookup leaves the map as it is.
                    this.RunOnUiThread(moveToFirstAddress);
            }
            catch (IOException)
            {
            }
        }
    }
}
