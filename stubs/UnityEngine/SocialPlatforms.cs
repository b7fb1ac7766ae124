// Stand-in for UnityEngine.SocialPlatforms (Unity 4 engine API): src only imports the namespace.
namespace UnityEngine.SocialPlatforms { }
