// Plain stand-in for the outside sound-management library that ExitPanel names in a using directive; none of its members is used.
namespace FIT.SoundManagement { internal static class Library { } }
