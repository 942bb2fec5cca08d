// Stand-in for the Umeng analytics SDK: an analytics service is not rebuilt, so each event is logged.
namespace Umeng
{
    public static class Analytics
    {
        public static void Event(string eventId) { System.Console.WriteLine("Umeng event: " + eventId); }
    }
}
