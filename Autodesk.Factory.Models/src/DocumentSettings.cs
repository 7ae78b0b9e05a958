/*
 * Keeps one shared set of statistical distribution definitions, plus the Guid of the default one,
 * and saves it to or loads it from an XML string through SerializableUtil. Instance holds the
 * shared object. LoadFromString returns a separate object that a caller may assign to Instance.
 * Distributions are found by their Guid InternalName. CreateDefaultDistribution and
 * CreateNullDistribution build new entries, and CreateDistributionParameters fills an entry's
 * parameter list with starting values chosen by DistributionType and IsUnitDistribution.
 * DistributionSetting and DistributionParameter are plain data classes that are written as items
 * of those lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Autodesk.Factory.Utils;
using Autodesk.Factory.Models.Properties;

namespace Autodesk.Factory.Models
{

    /// <summary>
    /// Distribution settings serialized to XML by XmlSerializer. Only public read-write members and
    /// the get-only list are written.
    /// </summary>
    public sealed class DocumentSettings
    {
        /// <summary>
        /// Null until Instance is first read or a value is assigned through its setter.
        /// </summary>
        private static DocumentSettings _documentSettings;

        public static DocumentSettings Instance
        {
            get
            {
                // Lazily created and not synchronised. The setter lets loaded settings replace the
                // current instance.
                if (_documentSettings == null)
                {
                    _documentSettings = new DocumentSettings();
                }
                return _documentSettings;
            }
            set { _documentSettings = value; }
        }

        public DocumentSettings()
        {
            // Deserialization overwrites this from the Version attribute, so loaded settings keep
            // the version they were saved with.
            Version = _version;
        }

        [XmlAttribute("Version")]
        public string Version { get; set; }

        /// <summary>
        /// Holds only the Guid of the default entry. The entry itself is found by matching
        /// InternalName in DistributionSettings.
        /// </summary>
        public Guid DefaultDistribution { get; set; }
        /// <summary>
        /// Get-only and not serialized; it always matches the Guid of CreateNullDistribution.
        /// </summary>
        public Guid NullDistribution
        {
            get { return new Guid(NullDistributionId); }
        }

        /// <summary>
        /// XmlSerializer fills a get-only list by adding to it, so the field must be initialised
        /// before loading.
        /// </summary>
        public List<DistributionSetting> DistributionSettings
        {
            get { return _distributions; }
        }
        /// <summary>
        /// Keeps this derived value out of the XML. It is worked out again from DefaultDistribution
        /// and the list on every read.
        /// </summary>
        [XmlIgnore]
        public DistributionSetting DefaultDistributionSetting
        {
            get
            {
                // Null when DefaultDistribution matches no entry, including the unset Guid.Empty.
                return _distributions.FirstOrDefault(item => item.InternalName == DefaultDistribution);
            }
        }


        #region Methods 
        public string SaveToString()
        {
            // Writes the whole object, including every DistributionSetting and its parameters,
            // using the SpecificObjectType setting of SerializableUtil.
            return SerializableUtil.SerializeToString(this, SerializableUtil.XmlSettings.SpecificObjectType);
        }

        public bool GetDistributionUnitStatus(Guid distributionId)
        {
            // When several entries share the same InternalName, the first one in list order
            // decides the result.
            var distribution =
                DistributionSettings.FirstOrDefault(c => c.InternalName == distributionId);
            // An unknown id is reported as a unit distribution.
            return distribution != null ? distribution.IsUnitDistribution : true;
        }

        public DistributionSetting GetDistributionByGUID(Guid distributionId)
        {
            // Returns null for an unknown id. Unlike GetDistributionUnitStatus, no fallback value
            // is supplied.
            return DistributionSettings.FirstOrDefault(c => c.InternalName == distributionId);
        }

        public static DocumentSettings LoadFromString(string xmlString)
        {
            // Encoding.UTF8 keeps non-ASCII characters intact before parsing.
            var byteArr = Encoding.UTF8.GetBytes(xmlString);
            var ms = new System.IO.MemoryStream(byteArr);
            // The stream starts at position zero, so Load reads the XML from its beginning. The
            // result is not assigned to Instance here.
            return SerializableUtil.Load<DocumentSettings>(ms);
        }

        /// <summary>
        /// Lower-cased type name plus the first free index from 1, e.g. "normal1", or "normal2" if
        /// that is taken. The name comparison is case-sensitive.
        /// </summary>
        public string GetUniqueDefaultName(DistributionType type)
        {
            // Lower-cases the enum name with the current culture, so Normal becomes normal and
            // Triangular becomes triangular.
            var baseName = type.ToString().ToLower();
            var index = 1;
            // The loop always ends. With n entries, at most n + 1 candidates can be taken. For
            // example, if normal1 and normal2 exist, the third pass returns normal3.
            while (true)
            {
                var candidateName = baseName + index;
                // Checks every entry's Name whatever its type, so a Uniform entry that happens to
                // be named normal1 also blocks that name.
                if (DistributionSettings.FirstOrDefault(c => c.Name == candidateName) == null)
                    return candidateName;
                index++;
            }
        }

        /// <summary>
        /// Always a unit Normal distribution with a fresh Guid, mean 0 and StdDev 0.3. It is not
        /// added to DistributionSettings.
        /// </summary>
        public DistributionSetting CreateDefaultDistribution()
        {
            var distributionType=DistributionType.Normal;

            var distributionSetting = new DistributionSetting()
            {
                Name = GetUniqueDefaultName(distributionType),
                IsUnitDistribution = true
            };
            distributionSetting.DistributionType = distributionType;
            // A new Guid on each call, so two defaults created one after another get different
            // ids.
            distributionSetting.InternalName = Guid.NewGuid();
            // Must come after DistributionType and IsUnitDistribution are set, because the switch
            // reads both. Here the unit flag picks a StdDev of 0.3 instead of 1.
            CreateDistributionParameters(distributionSetting);
            return distributionSetting;
        }

        public static DistributionSetting CreateNullDistribution()
        {
            var distributionSetting = new DistributionSetting()
            {
                Name = Resources.Statistical_Null_Distribution,
                IsUnitDistribution = true
            };
            // No parameters are created for the null distribution.
            distributionSetting.DistributionType = DistributionType.NULL;
            // Uses the same constant as NullDistribution, so
            // GetDistributionByGUID(NullDistribution) finds this entry once a caller adds it to
            // the list.
            distributionSetting.InternalName = new Guid(NullDistributionId);
            return distributionSetting;
        }

        /// <summary>
        /// Appends without clearing, so a second call duplicates the parameters. Types without a
        /// case, including NULL, get none. Unit distributions get relative bounds, e.g. uniform
        /// −0.15..0.15, instead of absolute ones like 0..1.
        /// </summary>
        public static void CreateDistributionParameters(DistributionSetting distribution)
        {
            // Each case adds its parameters in a fixed order, lower bound before upper, and that
            // order is the order they take in the list.
            switch (distribution.DistributionType)
            {
                case DistributionType.Normal:
                    {

                        var paraMean = new DistributionParameter { InternalName = normal_param_Mean, Value = 0, DisplayName = Resources.Distribution_Normal_Mean };
                        // Unit form gives mean 0 and StdDev 0.3. Absolute form gives mean 0 and
                        // StdDev 1.
                        var paraStdDev = new DistributionParameter { InternalName = normal_param_StdDev, DisplayName = Resources.Distribution_Normal_StdDev, Value = distribution.IsUnitDistribution ? Normal_Percentage : 1};
                        distribution.DistributionParameters.Add(paraMean);
                        distribution.DistributionParameters.Add(paraStdDev);
                    }
                    break;
                case DistributionType.Uniform:
                    {
                        var paraLower = new DistributionParameter { InternalName = uniform_param_Lower, DisplayName = Resources.Distribution_Uniform_Lower, Value = distribution.IsUnitDistribution ? -Uniform_Percentage : 0 };
                        var paraUpper = new DistributionParameter { InternalName = uniform_param_Upper, DisplayName = Resources.Distribution_Uniform_Upper, Value = distribution.IsUnitDistribution ? Uniform_Percentage : 1 };
                        distribution.DistributionParameters.Add(paraLower);
                        distribution.DistributionParameters.Add(paraUpper);
                    }
                    break;
                case DistributionType.Triangular:
                    {
                        // Triangular is symmetric about its mode 0 in both forms: unit
                        // −0.15..0.15, absolute −1..1.
                        var paraLower = new DistributionParameter { InternalName = triangle_param_Lower, DisplayName = Resources.Distribution_Triangle_Lower, Value = distribution.IsUnitDistribution ? -Triangle_Percentage : -1 };
                        var paraMode = new DistributionParameter { InternalName = triangle_param_Mode, DisplayName = Resources.Distribution_Triangle_Mode, Value =0 };
                        var paraUpper = new DistributionParameter { InternalName = triangle_param_Upper, DisplayName = Resources.Distribution_Triangle_Upper, Value = distribution.IsUnitDistribution ?  Triangle_Percentage : 1 };
                        distribution.DistributionParameters.Add(paraLower);
                        distribution.DistributionParameters.Add(paraMode);
                        distribution.DistributionParameters.Add(paraUpper);
                    }
                    break;
                case DistributionType.Weibull:
                    {
                        // Weibull, Erlang, Exponential, Poisson and Bernoulli ignore
                        // IsUnitDistribution and get the same starting values either way.
                        var paraShape = new DistributionParameter { InternalName = weibull_param_shape, DisplayName = Resources.Distribution_Weibull_Shape, Value = 1};
                        var paraScale = new DistributionParameter { InternalName = weibull_param_scale, DisplayName = Resources.Distribution_Weibull_Scale, Value = 1 };
                        distribution.DistributionParameters.Add(paraShape);
                        distribution.DistributionParameters.Add(paraScale);
                    }
                    break;
                case DistributionType.Erlang:
                    {
                        var paraShape = new DistributionParameter { InternalName = erlang_param_shape, DisplayName = Resources.Distribution_Erlang_Shape, Value = 1 };
                        var paraRate = new DistributionParameter { InternalName = erlang_param_rate, DisplayName = Resources.Distribution_Erlang_Rate, Value =1};
                        distribution.DistributionParameters.Add(paraShape);
                        distribution.DistributionParameters.Add(paraRate);
                    }
                    break;
                case DistributionType.Exponential:
                    {
                        var paraRate = new DistributionParameter { InternalName = exponential_param_rate, DisplayName = Resources.Distribution_Exponential_Rate, Value = 1 };
                        distribution.DistributionParameters.Add(paraRate);
                    }
                    break;
                case DistributionType.Poisson:
                    {
                        // Poisson starts at lambda 10 and Bernoulli at 0.4. Neither depends on the
                        // unit flag.
                        var paraLambda = new DistributionParameter { InternalName = poisson_param, DisplayName = Resources.Distribution_Poisson_Lambda, Value =10 };
                        distribution.DistributionParameters.Add(paraLambda);
                    }
                    break;
                case DistributionType.Bernoulli:
                    {
                        var paraParameter = new DistributionParameter { InternalName = bernoulli_param, DisplayName = Resources.Distribution_Bernoulli_Param, Value=0.4};
                        distribution.DistributionParameters.Add(paraParameter);
                    }
                    break;
            }
        }
        #endregion

        #region Private fields
        /// <summary>
        /// Field initialisers run before the constructor body, so this value is already set when
        /// the constructor copies it into Version.
        /// </summary>
        private readonly string _version = "1.0.0";
        /// <summary>
        /// Shared by NullDistribution and CreateNullDistribution. A saved DefaultDistribution that
        /// holds this id matches the null entry only while the text stays the same.
        /// </summary>
        const string NullDistributionId = @"B847393D-A77D-4F7D-BD09-15D8D9A4C6AD";
        /// <summary>
        /// Not reassigned anywhere in this class, so the DistributionSettings getter always hands
        /// out the same list that XmlSerializer fills.
        /// </summary>
        private List<DistributionSetting> _distributions = new List<DistributionSetting>();
        #endregion

        #region Distribution Parameters 

        /// <summary>
        /// These are the InternalName values of parameters. DisplayName comes from resources and is
        /// text for display, so parameters are matched by these constants.
        /// </summary>
        public const string normal_param_Mean = "Mean";
        public const string normal_param_StdDev = "StdDev";

        public const string uniform_param_Lower = "Lower";
        public const string uniform_param_Upper = "Upper";

        /// <summary>
        /// Parameter names repeat across types ("Lower", "Shape", "Rate"), so look them up within
        /// one distribution only.
        /// </summary>
        public const string triangle_param_Lower = "Lower";
        public const string triangle_param_Mode = "Mode";
        public const string triangle_param_Upper = "Upper";

        public const string weibull_param_shape = "Shape";
        public const string weibull_param_scale = "Scale";

        public const string erlang_param_shape = "Shape";
        public const string erlang_param_rate = "Rate";

        public const string exponential_param_rate = "Rate";

        public const string bernoulli_param = "Parameter";

        public const string poisson_param = "Lambda" ;

        #endregion

        #region Default Distribution Parameters Values

        /// <summary>
        /// Used only when IsUnitDistribution is set.
        /// </summary>
        private const double Normal_Percentage = 0.3;
        private const double Uniform_Percentage = 0.15;
        /// <summary>
        /// Unit Uniform and Triangular bounds are plus and minus this value around zero, giving a
        /// width of 0.3.
        /// </summary>
        private const double Triangle_Percentage = .15;
        #endregion 
    }

    /// <summary>
    /// One named distribution. InternalName is the Guid used for every lookup in DocumentSettings.
    /// Name is display text that ToString returns and that GetUniqueDefaultName checks for clashes.
    /// </summary>
    public class DistributionSetting
    {
        public string Name { get; set; }
        public Guid InternalName { get; set; }
        public bool IsUnitDistribution { get; set; }
        public DistributionType DistributionType { get; set; }

        /// <summary>
        /// Get-only like DocumentSettings.DistributionSettings, so XmlSerializer fills it by adding
        /// to this already created list.
        /// </summary>
        public List<DistributionParameter> DistributionParameters
        {
            get { return _distributionParameters; }
        }

        public override string ToString()
        {
            // Returns Name as it stands, which is null when an instance was created without one.
            return Name;
        }

        private List<DistributionParameter> _distributionParameters = new List<DistributionParameter>();
    }

    /// <summary>
    /// A single numeric parameter. InternalName holds one of the DocumentSettings parameter
    /// constants and Value holds its number.
    /// </summary>
    public class DistributionParameter
    {
        public string DisplayName { get; set; }
        public string InternalName { get; set; }
        public Double Value { get; set; }
    }
}
