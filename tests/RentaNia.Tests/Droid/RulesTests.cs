/*
 * Checks Android-side rules one object at a time without launching the app. It covers the
 * MaterialEntry renderer's regex filter and password eye, the camera orientation helper's degree
 * tables and reverse rotation, Locale to CultureInfo conversion, and the assembly's ExportRenderer
 * registrations. Render builds a renderer after running Forms.Init, and Touch synthesizes touches
 * at a fixed y of 60.
 */
using System.Linq;
using Android.Content.Res;
using Android.Text.Method;
using Android.Views;
using Java.Util;
using RentaNia.Droid.CameraControl;
using RentaNia.Droid.ExtendedControls;
using RentaNia.Droid.Helpers;
using RentaNia.ExtendedControls;
using Xunit;

namespace RentaNia.Tests.Droid;

/// <summary>The Android part's rules that run without a device, on the Android stand-in.</summary>
public class RulesTests
{
    [Fact]
    public void AnEntryWithARegexKeepsOnlyTheCharactersThatMatch()
    {
        // With [0-9], setting "a1b2" keeps only 1 and 2, and the filtered text must also reach the
        // Forms entry's Text.
        var entry = new MaterialEntry { RegexExpressionString = "[0-9]" };
        var renderer = Render(entry);
        var editText = renderer.Control.EditText;

        editText.Text = "a1b2";

        Assert.Equal("12", editText.Text);
        Assert.Equal("12", entry.Text);
        // Input that matches throughout goes through as typed.
        var filter = new RegexInputFilter("[0-9]");
        // FilterFormatted follows Android's InputFilter contract, where null means the source is
        // accepted unchanged. So all-digit "42" yields null, while "x7" yields just "7".
        Assert.Null(filter.FilterFormatted(new Java.Lang.String("42"), 0, 2, null, 0, 0));
        Assert.Equal("7", filter.FilterFormatted(new Java.Lang.String("x7"), 0, 2, null, 0, 0).ToString());
    }

    [Fact]
    public void TappingAPasswordsEyeShowsAndHidesIt()
    {
        var entry = new MaterialEntry { IsPassword = true, Text = "field-pass-1" };
        var renderer = Render(entry);
        var editText = renderer.Control.EditText;
        // Gives the EditText bounds 600 wide and 120 high so touch x positions have meaning: 590
        // lands near the right edge where the eye is, 100 well away from it.
        editText.Layout(0, 0, 600, 120);
        Assert.IsType<PasswordTransformationMethod>(editText.TransformationMethod);

        // A tap away from the eye, or a finger still down, changes nothing.
        editText.DispatchTouchEvent(Touch(MotionEventActions.Up, 100));
        // A Down at the eye's position, with no Up yet, must leave the mask in place.
        editText.DispatchTouchEvent(Touch(MotionEventActions.Down, 590));
        Assert.NotNull(editText.TransformationMethod);

        // An Up at 590 toggles to plain text, a null transformation; a second Up at the same spot
        // toggles back to the mask.
        editText.DispatchTouchEvent(Touch(MotionEventActions.Up, 590));
        Assert.Null(editText.TransformationMethod);
        editText.DispatchTouchEvent(Touch(MotionEventActions.Up, 590));
        Assert.IsType<PasswordTransformationMethod>(editText.TransformationMethod);
    }

    [Theory]
    [InlineData(Orientation.Portrait, SurfaceOrientation.Rotation0, 0, 90)]
    [InlineData(Orientation.Landscape, SurfaceOrientation.Rotation90, 0, 180)]
    [InlineData(Orientation.Landscape, SurfaceOrientation.Rotation180, 0, 450)]
    [InlineData(Orientation.Portrait, SurfaceOrientation.Rotation0, 1, 270)]
    [InlineData(Orientation.Portrait, SurfaceOrientation.Rotation270, 1, 180)]
    public void Camera2PhotosAreTurnedByTheScreensRotation(Orientation orientation, SurfaceOrientation rotation, int cameraType, int degrees)
    {
        // Each row pairs orientation, screen rotation and camera type with the expected degrees;
        // for example, portrait, Rotation0 and type 0 give 90. The landscape Rotation180 row
        // expects 450, so results are compared as returned, not wrapped below 360.
        CameraOrientationHelper.Init();
        Assert.Equal(degrees, CameraOrientationHelper.GetDegreesForCamera2(orientation, rotation, cameraType));
    }

    [Theory]
    [InlineData(Orientation.Portrait, SurfaceOrientation.Rotation0, 0, 90)]
    [InlineData(Orientation.Portrait, SurfaceOrientation.Rotation90, 1, 180)]
    [InlineData(Orientation.Portrait, SurfaceOrientation.Rotation270, 1, 360)]
    [InlineData(Orientation.Landscape, SurfaceOrientation.Rotation0, 1, 90)]
    public void LegacyCameraPhotosAreTurnedByTheScreensRotation(Orientation orientation, SurfaceOrientation rotation, int cameraType, int degrees)
    {
        // For the same inputs the legacy table can differ from Camera2's: portrait, Rotation270
        // and type 1 expect 360 here but 180 there.
        CameraOrientationHelper.Init();
        Assert.Equal(degrees, CameraOrientationHelper.GetDegreesForLegacyCamera(orientation, rotation, cameraType));
    }

    [Fact]
    public void TheReverseRotationSwapsQuarterTurns()
    {
        // Quarter turns swap 90 and 270, while 180 maps to itself.
        Assert.Equal(SurfaceOrientation.Rotation270, CameraOrientationHelper.GetReverseSurfaceOrientation(SurfaceOrientation.Rotation90));
        Assert.Equal(SurfaceOrientation.Rotation90, CameraOrientationHelper.GetReverseSurfaceOrientation(SurfaceOrientation.Rotation270));
        Assert.Equal(SurfaceOrientation.Rotation180, CameraOrientationHelper.GetReverseSurfaceOrientation(SurfaceOrientation.Rotation180));
    }

    [Theory]
    [InlineData("pt", "BR", "pt-BR")]
    [InlineData("de", "", "de")]
    [InlineData("in", "ID", "id-ID")]
    [InlineData("gsw", "CH", "de-CH")]
    public void AnAndroidLocaleBecomesTheCulture(string language, string country, string culture)
    {
        // Android's older language codes must come out as .NET names: "in" becomes "id" and "gsw"
        // with CH becomes de-CH. An empty country gives a neutral culture such as "de".
        Assert.Equal(culture, new Locale(language, country).ToCultureInfo().Name);
    }

    [Fact]
    public void EachRendererIsRegisteredForTheElementItsExportNames()
    {
        // Forms.Init fills the Registrar, so registrations can only be read after it has run.
        Xamarin.Forms.Forms.Init(Android.App.Application.Context, null);
        // Reads each ExportRenderer attribute on the renderer assembly as a pair of element type
        // and renderer type, from its first two constructor arguments.
        var exports = typeof(MaterialEntryRenderer).Assembly.GetCustomAttributesData()
            .Where(a => a.AttributeType == typeof(Xamarin.Forms.ExportRendererAttribute))
            .Select(a => (Element: (System.Type)a.ConstructorArguments[0].Value, Renderer: (System.Type)a.ConstructorArguments[1].Value))
            .ToList();
        // Fails whenever an export is added or removed without this count of 15 being updated.
        Assert.Equal(15, exports.Count);
        foreach (var (element, renderer) in exports)
            Assert.Equal(renderer, Xamarin.Forms.Internals.Registrar.Registered.GetHandlerType(element));
        // The shadow effect under the name the app's ShadowEffect routes to.
        Assert.IsType<RentaNia.Droid.Effects.ButtonShadowEffect>(Xamarin.Forms.Effect.Resolve("DocuManager.ButtonShadowEffect"));
    }

    /// <summary>
    /// Builds a renderer without any page: SetElement attaches the entry so that Control and its
    /// EditText exist for the tests.
    /// </summary>
    private static MaterialEntryRenderer Render(MaterialEntry entry)
    {
        // Renderers exist once the Android start has run Forms.Init.
        Xamarin.Forms.Forms.Init(Android.App.Application.Context, null);
        var renderer = new MaterialEntryRenderer(Android.App.Application.Context);
        renderer.SetElement(entry);
        return renderer;
    }

    /// <summary>
    /// Synthesizes one touch at x and y 60, inside the 120-high bounds the password test sets;
    /// downTime and eventTime are both zero.
    /// </summary>
    private static MotionEvent Touch(MotionEventActions action, float x)
        => MotionEvent.Obtain(0, 0, action, x, 60, MetaKeyStates.None);
}
