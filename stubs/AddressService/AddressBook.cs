// Stand-in for the postal address-proofing web service, which can't be had here: the reference
// data (AddressServiceData.txt) and the check of one submitted address against it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DalneBex.sydatiaWebservicesv11;

namespace AddressService
{
    /// <summary>
    /// A name in one language; Key is the form names are compared in.
    /// </summary>
    class Name
    {
        public string Lang;
        public string Text;
        public string Key;
    }

    /// <summary>
    /// A postal code with its names, or a post office with its names and PO boxes; Accepted are
    /// the names taken as a match, shown or not.
    /// </summary>
    class Place
    {
        public string PostalCode;
        public List<Name> Names;
        public List<Name> Accepted;
        public HashSet<string> Boxes;
    }

    class Street
    {
        public Place Place;
        public List<Name> Names;
        /// <summary>
        /// House number -> its boxes, null for a house number without boxes.
        /// </summary>
        public Dictionary<string, string[]> Numbers;
    }

    class AddressBook
    {
        public List<Name> Belgium = new List<Name>();
        public List<Place> Places = new List<Place>();
        public List<Street> Streets = new List<Street>();
        public List<Place> Offices = new List<Place>();

        public static AddressBook Load(string path)
        {
            AddressBook book = new AddressBook();
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] f = line.Split(';');
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                switch (f[0])
                {
                    case "C":
                        book.Belgium.AddRange(Names(f[1]));
                        break;
                    case "L":
                        List<Name> names = Names(f[2]);
                        book.Places.Add(new Place { PostalCode = f[1], Names = names, Accepted = names.Concat(f.Length > 3 ? Names(f[3]) : new List<Name>()).ToList() });
                        break;
                    case "S":
                        book.Streets.Add(new Street { Place = book.Places.First(p => p.PostalCode == f[1]), Names = Names(f[2]), Numbers = Numbers(f[3]) });
                        break;
                    case "P":
                        // A PO box address may also name the locality instead of the office.
                        List<Name> offices = Names(f[2]);
                        List<Name> accepted = offices.Concat(book.Places.Where(p => p.PostalCode == f[1]).SelectMany(p => p.Names)).ToList();
                        book.Offices.Add(new Place { PostalCode = f[1], Names = offices, Accepted = accepted, Boxes = new HashSet<string>(Numbers(f[3]).Keys) });
                        break;
                    default:
                        throw new InvalidDataException(path + ": " + line);
                }
            }
            return book;
        }

        static List<Name> Names(string field)
        {
            return field.Split('|').Select(n => n.Split(new[] { ':' }, 2)).Select(n => new Name { Lang = n[0], Text = n[1], Key = Key(n[1]) }).ToList();
        }

        static Dictionary<string, string[]> Numbers(string field)
        {
            Dictionary<string, string[]> numbers = new Dictionary<string, string[]>();
            foreach (Match m in Regex.Matches(field, @"(\d+)(?:-(\d+))?(?:\(([^)]*)\))?"))
            {
                int last = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : int.Parse(m.Groups[1].Value);
                for (int n = int.Parse(m.Groups[1].Value); n <= last; n++)
                {
                    numbers[n.ToString()] = m.Groups[3].Success ? m.Groups[3].Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : null;
                }
            }
            return numbers;
        }

        /// <summary>
        /// Upper case without accents, punctuation or repeated spaces: "Chaussée d'Alsemberg" ->
        /// "CHAUSSEE D ALSEMBERG".
        /// </summary>
        public static string Key(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in (s ?? string.Empty).Normalize(NormalizationForm.FormD).ToUpperInvariant())
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(char.IsLetterOrDigit(c) ? c : ' ');
                }
            }
            return Regex.Replace(sb.ToString().Trim(), @"\s+", " ");
        }

        public ValidatedAddressResultType Validate(AddressToValidateType address, ValidateAddressOptionsType options, int position)
        {
            return new Check(this, address).Result(options, address.id ?? (position + 1).ToString());
        }
    }

    /// <summary>
    /// One submitted address, read from any of the three request forms, and what was found for it.
    /// </summary>
    class Check
    {
        static readonly Regex PostalLine = new Regex(@"^(?:B\s*-\s*)?(\d{4})\s+(.+)$");
        static readonly Regex PoBoxLine = new Regex(@"^(?:P\.?\s*O\.?\s*BOX|POSTBUS|POSTFACH|B\.?\s*P\.?|BOITE POSTALE)\s*(\d+)$", RegexOptions.IgnoreCase);
        static readonly Regex StreetFirst = new Regex(@"^(.*?\D)[\s,]+(\d+[A-Z]?)(?:\s*(?:/|\b(?:bte|bus|box|bt|b|bf)\b\.?)\s*(\w+))?$", RegexOptions.IgnoreCase);
        static readonly Regex NumberFirst = new Regex(@"^(\d+[A-Z]?)\s*,?\s+(\D.*)$", RegexOptions.IgnoreCase);
        static readonly string[] StreetTypes = { "RUE", "AVENUE", "AV", "BOULEVARD", "BD", "CHAUSSEE", "PLACE", "CHEMIN", "SQUARE", "IMPASSE", "STRASSE", "STRAAT", "LAAN", "STEENWEG", "WEG", "DREEF", "PLEIN" };

        readonly AddressBook book;
        MaileeAndAddresseeType addressee;
        List<string> names = new List<string>();
        List<string> freeLines;
        string street = string.Empty, number = string.Empty, box = string.Empty, poBox = string.Empty;
        string deliveryPoint, postalCode = string.Empty, municipality = string.Empty, country = string.Empty, deliveringCountry;
        bool freeDeliveryPoint;

        List<ErrorType> errors = new List<ErrorType>();
        List<Candidate> found = new List<Candidate>();
        bool suggested;

        class Candidate
        {
            public Place Place;
            public Name Street;
            public string Number = string.Empty, Box = string.Empty, PoBox = string.Empty, Score;
        }

        public Check(AddressBook book, AddressToValidateType address)
        {
            this.book = book;
            deliveringCountry = address.DeliveringCountryISOCode ?? string.Empty;
            foreach (object item in address.Items ?? new object[0])
            {
                if (item is AddressBlockLinesType)
                {
                    ReadLines((AddressBlockLinesType)item);
                }
                else if (item is MaileeAndAddresseeType)
                {
                    ReadAddressee((MaileeAndAddresseeType)item);
                }
                else if (item is PostalAddressType)
                {
                    ReadPostalAddress((PostalAddressType)item);
                }
            }
            if (deliveringCountry.Length > 0 && deliveringCountry != "BE" || country.Length > 0 && !book.Belgium.Any(n => n.Key == AddressBook.Key(country)))
            {
                Add("delivering_country_not_supported", string.Empty);
            }
            else if (poBox.Length > 0)
            {
                FindPoBox();
            }
            else
            {
                FindStreet();
            }
        }

        static string Clean(string s)
        {
            return (s ?? string.Empty).Trim();
        }

        void ReadAddressee(MaileeAndAddresseeType m)
        {
            addressee = m;
            var person = m.AddresseeIndividualIdentification?.Item;
            if (person is StructuredAddresseeIndividualIdentificationComplexType)
            {
                var p = (StructuredAddresseeIndividualIdentificationComplexType)person;
                names.Add(string.Join(" ", new[] { p.AddresseeFormOfAddress, p.AddresseeGivenName, p.AddresseeSurname }.Select(Clean).Where(s => s.Length > 0)));
            }
            else if (person is string)
            {
                names.Add(Clean((string)person));
            }
            var organization = m.MaileeOrganizationIdentification?.Item as StructuredMaileeOrganizationIdentificationComplexType;
            if (organization != null)
            {
                names.Add(Clean(organization.MaileeOrganizationOrganizationalName));
            }
            names.RemoveAll(s => s.Length == 0);
        }

        void ReadPostalAddress(PostalAddressType p)
        {
            var other = p.OtherDeliveryInformation?.Item as StructuredOtherDeliveryInformationComplexType;
            poBox = Clean(other?.DeliveryServiceIndicator);
            object point = p.DeliveryPointLocation?.Item;
            if (point is string)
            {
                ReadDeliveryPoint((string)point);
            }
            else if (point is StructuredDeliveryPointLocationComplexType)
            {
                var s = (StructuredDeliveryPointLocationComplexType)point;
                street = Clean(s.StreetName);
                number = Clean(s.StreetNumber).ToUpperInvariant();
                box = Clean(s.BoxNumber);
            }
            var pcm = p.PostalCodeMunicipality?.Item as StructuredPostalCodeMunicipalityComplexType;
            postalCode = Clean(pcm?.PostalCode);
            municipality = Clean(pcm?.MunicipalityName);
            country = Clean(p.CountryName);
        }

        /// <summary>
        /// Free text: the last "NNNN Municipality" line, the delivery point above it, names above
        /// that and a country name below it.
        /// </summary>
        void ReadLines(AddressBlockLinesType block)
        {
            freeDeliveryPoint = true;
            freeLines = (block.UnstructuredAddressLine ?? new LocalizedStringType[0]).Select(l => Clean(l.Value)).Where(l => l.Length > 0).ToList();
            int p = freeLines.FindLastIndex(l => PostalLine.IsMatch(l));
            int end = p < 0 ? freeLines.Count : p;
            if (p >= 0)
            {
                Match m = PostalLine.Match(freeLines[p]);
                postalCode = m.Groups[1].Value;
                municipality = m.Groups[2].Value.Trim();
                country = string.Join(" ", freeLines.Skip(p + 1));
            }
            if (end > 0)
            {
                ReadDeliveryPoint(freeLines[end - 1]);
                names.AddRange(freeLines.Take(end - 1));
            }
        }

        void ReadDeliveryPoint(string text)
        {
            freeDeliveryPoint = true;
            deliveryPoint = Clean(text);
            Match m;
            if ((m = PoBoxLine.Match(deliveryPoint)).Success)
            {
                poBox = m.Groups[1].Value;
            }
            else if ((m = StreetFirst.Match(deliveryPoint)).Success)
            {
                street = m.Groups[1].Value.Trim(' ', ',');
                number = m.Groups[2].Value.ToUpperInvariant();
                box = m.Groups[3].Value;
            }
            else if ((m = NumberFirst.Match(deliveryPoint)).Success)
            {
                number = m.Groups[1].Value.ToUpperInvariant();
                street = m.Groups[2].Value.Trim();
            }
            else
            {
                street = deliveryPoint;
            }
        }

        void Add(string code, string component)
        {
            if (freeDeliveryPoint && (component == "streetname" || component == "streetnumber" || component == "boxnumber"))
            {
                component = "unstructureddeliverypointlocation";
            }
            if (freeLines != null && (component == "postalcode" || component == "municipalityname"))
            {
                component = "unstructuredpostalcodemunicipality";
            }
            if (!errors.Any(e => e.ErrorCode == code && e.ComponentRef == component))
            {
                errors.Add(new ErrorType { ErrorCode = code, ComponentRef = component });
            }
        }

        bool Accepts(Place place, string name)
        {
            return place.Accepted.Any(n => n.Key == AddressBook.Key(name));
        }

        /// <summary>
        /// The localities named by the postal code and the municipality: those matching both, else
        /// those matching either.
        /// </summary>
        List<Place> Scope()
        {
            var byCode = book.Places.Where(p => p.PostalCode == postalCode).ToList();
            var byName = book.Places.Where(p => Accepts(p, municipality)).ToList();
            var both = byCode.Intersect(byName).ToList();
            return both.Count > 0 ? both : byCode.Union(byName).ToList();
        }

        void NotRecognized(string component)
        {
            Add("address_not_recognized", string.Empty);
            Add(component.StartsWith("-") ? "missing_field" : "field_not_recognized", component.TrimStart('-'));
        }

        void FindPoBox()
        {
            var codes = new HashSet<string>(postalCode.Length > 0 ? new[] { postalCode } : Scope().Select(p => p.PostalCode));
            var offices = book.Offices.Where(o => codes.Contains(o.PostalCode) || Accepts(o, municipality)).ToList();
            var holding = offices.Where(o => o.Boxes.Contains(poBox)).ToList();
            var named = holding.Where(o => Accepts(o, municipality)).ToList();
            if (offices.Count == 0)
            {
                NotRecognized(postalCode.Length > 0 ? "postalcode" : "-postalcode");
                return;
            }
            if (holding.Count == 0)
            {
                NotRecognized(string.Empty);
                return;
            }
            found = (named.Count > 0 ? named : holding).Select(o => new Candidate { Place = o, PoBox = poBox }).ToList();
            CheckLocality();
        }

        void FindStreet()
        {
            var scope = Scope();
            if (street.Length == 0)
            {
                NotRecognized("-streetname");
                return;
            }
            if (scope.Count == 0)
            {
                NotRecognized(postalCode.Length > 0 ? "postalcode" : "-postalcode");
                NotRecognized(municipality.Length > 0 ? "municipalityname" : "-municipalityname");
                return;
            }
            string key = AddressBook.Key(street);
            string core = Core(key);
            var streets = book.Streets.Where(s => scope.Contains(s.Place)).ToList();
            var hits = Rank(streets, n => n.Key == key ? 1 : 0);
            if (hits.Count == 0)
            {
                // Same name with another street type ("Avenue de la Loi" for "Rue de la Loi"), else a
                // close spelling; several close names are offered as street-name candidates.
                hits = Rank(streets, n => core.Length > 0 && Core(n.Key) == core ? 1 : 0);
                if (hits.Count == 0)
                {
                    var close = Rank(streets, n => Similarity(key, n.Key)).Where(h => h.Item3 >= 0.6).ToList();
                    if (close.Count > 0 && close[0].Item3 >= 0.85 && (close.Count == 1 || close[1].Item3 < close[0].Item3 - 0.1))
                    {
                        hits = close.Take(1).ToList();
                    }
                    else if (close.Count > 0)
                    {
                        Add("field_not_recognized", "streetname");
                        Add("suggestions_provided", string.Empty);
                        suggested = true;
                        found = close.Take(5).Select(h => new Candidate { Place = h.Item1.Place, Street = h.Item2, Number = number, Box = box, Score = h.Item3.ToString("0.00", CultureInfo.InvariantCulture) }).ToList();
                        CheckLocality();
                        return;
                    }
                    else
                    {
                        // Unknown here: the same street with this house number elsewhere is offered.
                        var elsewhere = Rank(book.Streets.Where(s => !scope.Contains(s.Place) && s.Numbers.ContainsKey(number)), n => n.Key == key ? 1 : 0);
                        if (elsewhere.Count > 0)
                        {
                            Add("address_not_recognized", string.Empty);
                            Add("suggestions_provided", string.Empty);
                            suggested = true;
                            elsewhere.ForEach(h => AddCandidate(h.Item1, h.Item2));
                            CheckLocality();
                        }
                        else
                        {
                            NotRecognized("streetname");
                        }
                        return;
                    }
                }
                Add("anomaly_in_field", "streetname");
            }
            if (number.Length == 0 && !hits.Any(h => h.Item1.Numbers.Count == 0))
            {
                NotRecognized("-streetnumber");
                return;
            }
            var numbered = hits.Where(h => number.Length == 0 ? h.Item1.Numbers.Count == 0 : h.Item1.Numbers.ContainsKey(number)).ToList();
            if (numbered.Count == 0)
            {
                numbered = hits.Where(h => h.Item1.Numbers.Count == 0).ToList();
                if (numbered.Count == 0)
                {
                    NotRecognized("streetnumber");
                    return;
                }
                Add("anomaly_in_field", "streetnumber");
            }
            numbered.ForEach(h => AddCandidate(h.Item1, h.Item2));
            if (found.Count > 1)
            {
                Add("multiple_matches", string.Empty);
            }
            CheckLocality();
        }

        void AddCandidate(Street s, Name name)
        {
            string[] boxes;
            Candidate c = new Candidate { Place = s.Place, Street = name };
            if (!s.Numbers.TryGetValue(number, out boxes))
            {
                found.Add(c);
                if (box.Length > 0)
                {
                    Add("anomaly_in_field", "boxnumber");
                }
                return;
            }
            c.Number = number;
            if (boxes == null && box.Length > 0)
            {
                Add("anomaly_in_field", "boxnumber");
            }
            else if (boxes != null && box.Length == 0)
            {
                Add("missing_field", "boxnumber");
            }
            else if (boxes != null)
            {
                c.Box = boxes.FirstOrDefault(b => AddressBook.Key(b) == AddressBook.Key(box)) ?? string.Empty;
                if (c.Box.Length == 0)
                {
                    Add("field_not_recognized", "boxnumber");
                }
            }
            found.Add(c);
        }

        /// <summary>
        /// Postal code and municipality against what was found: missing, or corrected.
        /// </summary>
        void CheckLocality()
        {
            if (postalCode.Length == 0)
            {
                Add("missing_field", "postalcode");
            }
            else if (found.Any(c => c.Place.PostalCode != postalCode))
            {
                Add("anomaly_in_field", "postalcode");
            }
            if (municipality.Length == 0)
            {
                Add("missing_field", "municipalityname");
            }
            else if (found.Any(c => !Accepts(c.Place, municipality)))
            {
                Add("anomaly_in_field", "municipalityname");
            }
        }

        static List<Tuple<Street, Name, double>> Rank(IEnumerable<Street> streets, Func<Name, double> score)
        {
            return streets.Select(s => s.Names.Select(n => Tuple.Create(s, n, score(n))).OrderByDescending(t => t.Item3).First())
                .Where(t => t.Item3 > 0).OrderByDescending(t => t.Item3).ToList();
        }

        /// <summary>
        /// The street name without its type word: "RUE DE LA LOI" -> "DE LA LOI", "KERKSTRAAT" -> "KERK".
        /// </summary>
        static string Core(string key)
        {
            var words = key.Split(' ').Where(w => !StreetTypes.Contains(w)).Select(w => StreetTypes.Where(t => t.Length > 3 && w.Length > t.Length && w.EndsWith(t)).Select(t => w.Substring(0, w.Length - t.Length)).FirstOrDefault() ?? w);
            return string.Join(" ", words);
        }

        /// <summary>
        /// 0..1: edit distance relative to the longer name, or for a leading part of a name
        /// ("ABD" of "ABDIJSTRAAT") at least 0.5 plus the share it covers.
        /// </summary>
        static double Similarity(string a, string b)
        {
            int[,] d = new int[a.Length + 1, b.Length + 1];
            for (int i = 0; i <= a.Length; i++)
            {
                for (int j = 0; j <= b.Length; j++)
                {
                    d[i, j] = i == 0 ? j : j == 0 ? i : Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                }
            }
            double ratio = 1.0 - (double)d[a.Length, b.Length] / Math.Max(1, Math.Max(a.Length, b.Length));
            double prefix = a.Length >= 3 && b.StartsWith(a) ? 0.5 + 0.5 * a.Length / b.Length : 0;
            return Math.Max(ratio, prefix);
        }

        static string Prefix(string lang, bool po)
        {
            switch (lang)
            {
                case "nl": return po ? "Postbus" : "bus";
                case "fr": return po ? "BP" : "bte";
                case "de": return po ? "Postfach" : "Bf.";
                default: return po ? "PO Box" : "box";
            }
        }

        /// <summary>
        /// The locality name in the submitted wording if it is one of the place's names, else in
        /// the street name's language.
        /// </summary>
        Name PlaceName(Candidate c)
        {
            return c.Place.Names.FirstOrDefault(n => n.Key == AddressBook.Key(municipality))
                ?? c.Place.Names.FirstOrDefault(n => c.Street != null && n.Lang == c.Street.Lang) ?? c.Place.Names[0];
        }

        string[] Label(Candidate c)
        {
            string lang = c.Street != null ? c.Street.Lang : PlaceName(c).Lang;
            string point = c.PoBox.Length > 0 ? Prefix(lang, true) + " " + c.PoBox
                : string.Join(" ", new[] { c.Street.Text, c.Number, c.Box.Length > 0 ? Prefix(lang, false) + " " + c.Box : string.Empty }.Where(s => s.Length > 0));
            return names.Concat(new[] { point, c.Place.PostalCode + " " + PlaceName(c).Text.ToUpperInvariant() }).ToArray();
        }

        string[] Submitted()
        {
            if (freeLines != null)
            {
                return freeLines.ToArray();
            }
            string point = !string.IsNullOrEmpty(deliveryPoint) ? deliveryPoint : (poBox.Length > 0 ? Prefix("en", true) + " " + poBox
                : string.Join(" ", new[] { street, number, box.Length > 0 ? Prefix(found.Select(c => c.Street?.Lang).FirstOrDefault(), false) + " " + box : string.Empty }.Where(s => s.Length > 0)));
            return names.Concat(new[] { point, (postalCode + " " + municipality).Trim(), country }).Where(s => s.Length > 0).ToArray();
        }

        public ValidatedAddressResultType Result(ValidateAddressOptionsType options, string id)
        {
            bool formatting = options == null || !options.IncludeFormattingSpecified || options.IncludeFormatting;
            if (suggested && options != null && options.IncludeSuggestionsSpecified && !options.IncludeSuggestions)
            {
                found.Clear();
            }
            foreach (ErrorType e in errors)
            {
                bool always = e.ErrorCode == "address_not_recognized" || e.ErrorCode == "delivering_country_not_supported";
                e.ErrorSeverity = always || found.Count == 0 ? "error" : "warning";
            }
            Candidate first = found.FirstOrDefault();
            return new ValidatedAddressResultType
            {
                id = id,
                Error = errors.Count > 0 ? errors.ToArray() : null,
                DetectedInputAddressLanguage = first == null ? null : first.Street != null ? first.Street.Lang : PlaceName(first).Lang,
                ValidatedAddressList = found.Count == 0 ? null : found.Select(c => new ValidatedAddressType
                {
                    PostalAddress = new StructuredPostalAddressType
                    {
                        StructuredOtherDeliveryInformation = new StructuredOtherDeliveryInformationComplexType { DeliveryServiceType = c.PoBox.Length > 0 ? "PO BOX" : string.Empty, DeliveryServiceIndicator = c.PoBox },
                        StructuredDeliveryPointLocation = new StructuredDeliveryPointLocationComplexType { StreetName = c.Street?.Text ?? string.Empty, StreetNumber = c.Number, BoxNumber = c.Box },
                        StructuredPostalCodeMunicipality = new StructuredPostalCodeMunicipalityComplexType { PostalCode = c.Place.PostalCode, MunicipalityName = PlaceName(c).Text },
                    },
                    Label = formatting ? Label(c) : null,
                    score = c.Score,
                }).ToArray(),
                MaileeAndAddressee = addressee,
                FormattedSubmittedAddress = options == null || !options.IncludeSubmittedAddressSpecified || options.IncludeSubmittedAddress ? Submitted() : null,
            };
        }
    }
}
