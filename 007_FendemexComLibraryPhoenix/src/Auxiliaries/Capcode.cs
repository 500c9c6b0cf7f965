using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
    ///<summary>
    ///10-digit capcode (<see cref="Capcode"/>) class, representing
    ///an optional 3-digit frame number, an optional battery cycle
    ///number, a 1-digit alpha character and a 7-digit RIC, see
    ///documentation/02_architecture_specification/10 appendix/module_message_id_assignments_and_protocol_considerations.pdf
    ///for more information
    ///</summary>
    public class Capcode
    {
        /// <summary>
        /// Marks an omitted frame number or battery cycle; Validate also rejects a frame number of
        /// -1 for U-Y, so an omitted frame number is only valid with A-H.
        /// </summary>
        private const int NotSpecified = -1;

        private const int DefaultCycleUpper = 4;

        private const int DefaultCycleLower = 7;

        private const char DefaultAlphaCharacter = 'E';

        /// <summary>
        /// The frame number group needs a following digit 0-7, so "1234E..." takes "123" as frame
        /// and "4" as cycle, while "4E..." takes "4" as cycle only. Address length here is 1-10
        /// digits; the 7, 9 or 10 rule is applied after the match.
        /// </summary>
        private static readonly Regex pattern = new Regex(@"^((?<framenumber>(0[0-9][0-9]|1[01][0-9]|12[0-7])(?=[0-7]))?(?<batterycycle>[0-7])?(?<alphacharacter>[a-hA-H,u-zU-Y]))?(?<address>[0-9]{1,10})$");

        /// <summary>
        /// 3-digit integer representing the frame number ([000-127]).
        /// </summary>
        /// <remarks>
        /// Frame numbers are restricted to alpha characters U - Y.
        /// A value of <see cref="NotSpecified"/> means that the frame
        /// number part is omitted, i.e for alpha characters A - H.
        /// </remarks>
        public int FrameNumber { get; set; }

        /// <summary>
        /// 1-digit integer representing the battery cycle ([0-7]).
        /// </summary>
        /// <remarks>
        /// If the battery cycle digit is omitted, <see cref="DefaultCycleUpper"/>
        /// is used for upper-case alpha characters A-P and <see cref="DefaultCycleLower"/>
        /// for lower-case alpha characters a-p respectively.
        /// </remarks>
        public int BatteryCycle { get; set; }

        /// <summary>
        /// 1-digit alpha character ([A-Za-z]).
        /// </summary>
        public char AlphaCharacter { get; set; }

        /// <summary>
        /// 7 - 9 digit RIC ([0-9]{7} - [0-9]{9}).
        /// </summary>
        public long Address { get; set; }

        ///<summary>
        ///Transforms a string representation of the capcode to a
        ///<see cref="Capcode"/> object using provided <paramref name="options"/>
        ///defaulting to <see cref="ParsingOptions.Strict"/>
        ///</summary>
        ///<exception cref="ArgumentNullException">Parameter <paramref name="s"/> is null</exception>
        ///<exception cref="FormatException">Capcode string is void/empty or malformed</exception>
        public static Capcode Parse(string s, ParsingOptions options = ParsingOptions.Strict)
        {
            // TryParse maps null to an empty string instead, which fails the match and returns
            // false.
            if (s == null)
            {
                throw new ArgumentNullException(nameof(s));
            }

            string message;

            // Parsing errors are checked first, so Validate runs only on a built result and never
            // on null.
            Capcode result;

            // Parse Capcode and options and throw exception with message on error
            if ((message = InternalParse(s, out result, options)) != null
                || (message = result.Validate()) != null)
            {
                throw new FormatException(message);
            }

            return result;
        }

        ///<summary>
        ///Attempts to transform a string representation of the capcode to a
        ///<see cref="Capcode"/> object using provided <paramref name="options"/>
        ///defaulting to <see cref="ParsingOptions.Strict"/>
        ///</summary>
        ///<returns>true if s was converted successfully; otherwise, false</returns>
        public static bool TryParse(string s, out Capcode result, ParsingOptions options = ParsingOptions.Strict)
        {
            // Parse Capcode and options and return false on error
            return InternalParse(s ?? string.Empty, out result, options) == null
                   && result.Validate() == null;
        }

        /// <summary>
        /// Converts the current <see cref="Capcode" /> to a string format of <c>[FNN][CC][A]AAAAAAAA or [FNN][CC][A]AAAAAAAAA</c>,
        /// where
        /// <list type="bullet">
        ///         <item><c>[FNN]</c> is an optional 3-digit frame number ([000-127]);</item>
        ///         <item><c>[CC]</c> is an optinal 1-digit battery cycle ([0-7]);</item>
        ///         <item><c>[A]</c> is the alpha character (uppercase: [A-Z], lowercase: [a-p]);</item>
        ///         <item><c>AAAAAAAA</c> is the address (RIC) (7 - 9 digits: [0-9]{7} - [0-9]{9}).</item>
        ///         <item><c>AAAAAAAA</c> will contain 9 digits when lowercase alpha character [a-p] is used
        /// with battery cycle 7 otherwise always 10 digits.</item>
        /// </list>
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            // Add 3-digit frame number if not omitted
            if (this.FrameNumber != NotSpecified)
            {
                // D3 keeps leading zeros, e.g. frame 5 writes "005", so the frame and cycle digits
                // stay aligned on reparse.
                builder.AppendFormat("{0:D3}", this.FrameNumber);
            }

            // Add 1-digit battery cycle if not omitted and within the upper and lower cycle bounds
            if (this.FrameNumber != NotSpecified
                || (char.IsUpper(this.AlphaCharacter) && this.BatteryCycle != DefaultCycleUpper)
                || (char.IsLower(this.AlphaCharacter) && this.BatteryCycle != DefaultCycleLower))
            {
                // The cycle is written whenever a frame number is present, because the pattern
                // only accepts a frame number followed by a cycle digit. Otherwise it is dropped
                // when it equals the default for the letter's case, e.g. upper 'E' with cycle 4
                // writes no digit.
                builder.AppendFormat("{0:D}", this.BatteryCycle);
            }

            // Add 1-digit alpha character
            builder.Append(this.AlphaCharacter);

            // Add 7-digit or 9 digit address (RIC)
            builder.AppendFormat(this.Address < 2031645L ? "{0:D7}" : "{0:D9}", this.Address);

            return builder.ToString();
        }

        private static string InternalParse(string s,
                                            out Capcode result,
                                            ParsingOptions options)
        {
            // Initialize match
            Match match = pattern.Match(s);

            if (match.Success)
            {
                // Get the respective digits/characters from the matched pattern
                // groups and set default values
                int framenumber = !string.IsNullOrEmpty(match.Groups["framenumber"].Value)
                    ? int.Parse(match.Groups["framenumber"].Value)
                    : NotSpecified;

                // The cycle is read before the letter is known, so the default cannot be chosen
                // here and -1 is used until the letter is known.
                int batterycycle = !string.IsNullOrEmpty(match.Groups["batterycycle"].Value)
                    ? int.Parse(match.Groups["batterycycle"].Value)
                    : NotSpecified;

                char alphacharacter = !string.IsNullOrEmpty(match.Groups["alphacharacter"].Value)
                    ? match.Groups["alphacharacter"].Value[0]
                    : '\0';

                string address = match.Groups["address"].Value;

                // If no cycle has been specified, default to
                // upper or lower cycle bounds, respectively
                if (batterycycle == NotSpecified)
                {
                    // With no letter the character is '\0', which is not lower case, so the upper
                    // default 4 applies even when 'E' is filled in below.
                    batterycycle = char.IsLower(alphacharacter)
                        ? DefaultCycleLower
                        : DefaultCycleUpper;
                }

                // Assign the correct alpha character string representation.
                // If AllowMissingAlphaCharacter option is specified default
                // to "E", otherwise if AllowLowerCaseAlphaCharacter option
                // is specified assign proper uppercase alpha character.
                if (HasOption(options, ParsingOptions.AllowMissingAlphaCharacter) && alphacharacter == 0)
                {
                    // Only a missing letter is defaulted; a present lower-case letter is left
                    // unchanged here.
                    alphacharacter = DefaultAlphaCharacter;
                }
                else if (HasOption(options, ParsingOptions.AllowLowerCaseAlphaCharacter)
                         && alphacharacter >= 'u'
                         && alphacharacter <= 'y')
                {
                    // Only u-y are raised to upper case; lower-case a-h stay lower case and keep
                    // their lower-case cycle default of 7.
                    alphacharacter = char.ToUpperInvariant(alphacharacter);
                }
                else if (alphacharacter == 0)
                {
                    // A missing letter fails here when AllowMissingAlphaCharacter is not set,
                    // whichever other options are given.
                    result = null;
                    return "Alpha character must be specified";
                }

                // The final address must be padded, either from frame number
                // and battery cycle or from Allow{...}AddressPadding option
                if (!HasOption(options, ParsingOptions.AllowMissingAddressPadding)
                    && address.Length != 7
                    && address.Length != 9
                    && address.Length != 10)
                {
                    // Lengths 1-10 other than 7, 9 or 10 fail unless AllowMissingAddressPadding is
                    // set.
                    result = null;
                    return "An address must consist of 7, 9 or 10 digits";
                }

                // At this point we have a match, parse the matched numbers/characters
                // or defaults from above to the resulting object. Validation of the
                // capcode occurs in the caller afterwards.
                result = new Capcode()
                {
                    FrameNumber = framenumber,
                    BatteryCycle = batterycycle,
                    AlphaCharacter = alphacharacter,
                    Address = long.Parse(address)
                };

                return null;
            }

            // If no match is possible set result to null and return error message
            result = null;
            return "String does not match any of the specified capcode forms";
        }

        private static bool HasOption(ParsingOptions actualOptions, ParsingOptions expectedOptions)
        {
            // True only if every bit of the expected option is set; with Strict (0) this is always
            // true.
            return (actualOptions & expectedOptions) == expectedOptions;
        }

        private string Validate()
        {
            // Validation rules
            bool alphacharacterlower = this.AlphaCharacter >= 'a' && this.AlphaCharacter <= 'h';
            bool alphacharacterupper = this.AlphaCharacter >= 'A' && this.AlphaCharacter <= 'H';
            // Lower-case a-h count too, so any A-H letter with a frame number fails.
            if ((alphacharacterlower || alphacharacterupper) && this.FrameNumber != -1)
            {
                return "Frame number cannot be set for alpha characters A-H";
            }

            bool alphacharacterfmb = this.AlphaCharacter >= 'U' && this.AlphaCharacter <= 'Y';
            if (alphacharacterfmb)
            {
                // This also rejects -1, so U-Y letters always need a frame number.
                if (this.FrameNumber < 0 || this.FrameNumber > 127)
                {
                    return "Frame number must be a number between 0 and 127";
                }
            }

            // Covers cycles set directly on the properties, since parsing only yields 0-7.
            if (this.BatteryCycle < 0 || this.BatteryCycle > 7)
            {
                return "Battery cycle must be a number between 0 and 7";
            }

            // An alpha character is no longer optional
            if (!alphacharacterlower && !alphacharacterupper && !alphacharacterfmb)
            {
                // Lower-case u-y that were not raised by an option fail here.
                return "Alpha character must be within A-H or U-Y";
            }

            // An address passes if it lies in either range, e.g. 2000000 lies between them and
            // fails.
            if ((this.Address < 1
                || this.Address > 1933312)
                && (this.Address < 2101249
                || this.Address > 4297068542))
            {
                return "Addresses must be between 1 - 1933312 or 2101249 - 4297068542";
            }

            return null;
        }

        /// <summary>
        /// Provides options for <see cref="Capcode"/> parsing.
        /// </summary>
        [Flags]
        public enum ParsingOptions
        {
            /// <summary>
            /// Allows lowercase alpha characters u - y, which are
            /// converted to their uppercase counterparts.
            /// </summary>
            AllowLowerCaseAlphaCharacter = 0x01,

            /// <summary>
            /// Allows the omision of the alpha character which is assigned with
            /// default value of 'E'.
            /// </summary>
            AllowMissingAlphaCharacter = 0x02,

            /// <summary>
            /// Allows the omission of address padding e.g. longer than 9 digits or shorter
            /// than 7 digits.
            /// </summary>
            AllowMissingAddressPadding = 0x04,

            /// <summary>
            /// Indicates that no options are specified.
            /// </summary>
            Strict = 0x00,

            /// <summary>
            /// Indicates that an options of <see cref="AllowLowerCaseAlphaCharacter"/>,
            /// <see cref="AllowMissingAlphaCharacter"/>, <see cref="AllowMissingAddressPadding"/>
            /// are specified.
            /// </summary>
            Relaxed = AllowLowerCaseAlphaCharacter | AllowMissingAlphaCharacter | AllowMissingAddressPadding
        }
    }
}
