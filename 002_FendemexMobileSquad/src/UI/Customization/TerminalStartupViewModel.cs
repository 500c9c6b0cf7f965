/*
 * Edits a terminal's startup screen settings. LoadFrom reads a picture and a text from fixed
 * configuration paths into trackable values and decodes the picture's packed gray levels into a
 * PNG stream; SaveTo writes the text back. CanSave, AcceptChanges and RejectChanges cover both
 * values.
 */
using System;
using System.IO;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions;
using Fendemex.Mobile.Squad.Core.Extensions;
using Fendemex.Mobile.Squad.UI.Common;
using Splat;
using Xamarin.Forms;
using Locale = Fendemex.Mobile.Squad.Locale;
using Permission = Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions.Permission;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    internal class TerminalStartupViewModel : TerminalViewModelBase
    {
        public TerminalStartupViewModel(Permission permission) : base(permission, Locale.Instance.customization_startup)
        {
            StartupPicture = CreateTrackableValue<ImageSource>();
            StartupText = CreateTrackableValue<string>();
        }

        public TrackableValue<ImageSource> StartupPicture { get; }
        public TrackableValue<string> StartupText { get; }

        public override bool CanSave => StartupPicture.HasChanges || StartupText.HasChanges;

        public override void LoadFrom(Configuration configuration, TerminalViewModelCollection viewModels)
        {
            // The value counts as present when GetBinary returns null, and only then are the bytes
            // read.
            StartupPicture.HasValue = configuration.GetBinary("/Configuration/Settings/MMI/Startup/Picture", out var startupPictureBytes) == null;
            if (StartupPicture.HasValue)
            {
                // The first byte selects the format: a value above 3 means four gray levels,
                // otherwise two.
                var levels = startupPictureBytes[0] > 3 ? 4 : 2;
                // FromStream takes a factory, so decoding runs whenever the image source asks for
                // its stream.
                StartupPicture.Initialize(ImageSource.FromStream(() => DecodeSamurai(startupPictureBytes, levels)));
            }

            StartupText.HasValue = configuration.GetString("/Configuration/Settings/MMI/Startup/Text", out var startupText) == null;
            StartupText.Initialize(startupText);

            IsLoaded = true;
        }

        public override void SaveTo(Configuration configuration, bool changesOnly = true)
        {
            if (ShouldSave(StartupText, changesOnly))
            {
                configuration.SetString("/Configuration/Settings/MMI/Startup/Text", StartupText.Value?.ToUnixNewline());
            }
        }

        public override void AcceptChanges()
        {
            StartupPicture.Commit();
            StartupText.Commit();
        }

        public override void RejectChanges()
        {
            StartupPicture.Reset();
            StartupText.Reset();
        }

        private static Stream DecodeSamurai(byte[] data, int levels)
        {
            // Four levels give 2 bits per pixel and 4 pixels per byte; two levels give 1 bit and 8
            // pixels.
            var bitsPerPixel = levels / 2;
            var pixelPerByte = 8 / bitsPerPixel;

            var width = data[1];
            var height = data[2];

            // After the 3 header bytes (level byte, width, height), pixels run column by column,
            // with each column rounded up to whole bytes. For example, height 10 at 4 pixels per
            // byte takes (10 + 3) / 4 = 3 bytes.
            var bytesPerColumn = (height + pixelPerByte - 1) / pixelPerByte;

            var levelColors = new Color[levels];
            for (var i = 0; i < levels; ++i)
            {
                // Level 0 is white and the last level is black: with four levels, 255 / 3 = 85
                // gives 255, 170, 85 and 0.
                var value = (levels - i - 1) * (255 / (levels - 1));
                levelColors[i] = Color.FromRgb(value, value, value);
            }

            using (var bitmap = Splat.Locator.Current.GetService<IBitmapManipulator>())
            {
                bitmap.CreateNewBitmap(width, height);
                for (var x = 0; x < width; ++x)
                {
                    for (var y = 0; y < height; ++y)
                    {
                        var byteIndex = 3 + x * bytesPerColumn + y / pixelPerByte;
                        // Earlier rows sit in higher bits. For example, with 2 bits per pixel, y =
                        // 5 gives the shift (4 - 1 - 1) * 2 = 4, which reads bits 5 and 4 of byte
                        // 3 + x * 3 + 1.
                        var bitsShift = (pixelPerByte - 1 - y % pixelPerByte) * bitsPerPixel;
                        var bitmask = (1 << bitsPerPixel) - 1;

                        // When the data runs short, the current column ends early and its
                        // remaining pixels are not set.
                        if (data.Length < byteIndex + 1)
                        {
                            break;
                        }

                        var levelIndex = (data[byteIndex] & (bitmask << bitsShift)) >> bitsShift;

                        var color = levelColors[Math.Min(levelIndex, levelColors.Length - 1)];
                        bitmap.SetPixel(x, y, color);
                    }
                }

                return bitmap.ToPngStream();
            }
        }
    }
}
