// The feature use logging of the main view model (RetrieveProgramFromMachine, ShowTISISCompare log a feature
// asked without its right as FeaturesLogger.Instance.LogFeature(user, machine, project, version, feature,
// counter)): the features tracking of 015 (FeaturesTracking.TrackFeature); the user is the logged-on user of
// the application context (ApplicationContext.Current.UserName).
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.FeaturesLogger
{
    internal static class Instance
    {
        /// <summary>Records one use of a feature (FeaturesTracking.TrackFeature).</summary>
        public static bool LogFeature(string _Client, string _Hardware, string _Project, string _Version, string _Feature, int _Counter)
        {
            return FeaturesTracking.InstanceOf.TrackFeature(_Project, _Version, _Feature, _Client, _Hardware, _Counter);
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class ApplicationContextUserExtensions
    {
        extension(Obnotec.TISIS.Document.ApplicationContext)
        {
            /// <summary>The one application context (ProgramApplicationContext.Current).</summary>
            public static ProgramApplicationContext Current
            {
                get { return ProgramApplicationContext.Current; }
            }
        }

        extension(ProgramApplicationContext _Context)
        {
            /// <summary>The name of the logged-on user (null when none is logged on).</summary>
            public string UserName
            {
                get
                {
                    global::TISIS.UserRights.Data.Users.User _User = UserSecurityManager.Instance.User;
                    return _User != null ? _User.Name : null;
                }
            }
        }
    }
}
