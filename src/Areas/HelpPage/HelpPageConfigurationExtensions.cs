/*
 * Keeps help-page samples in one dictionary keyed by media type and stored in the
 * HttpConfiguration property bag. GetSamples creates it on first use, so later calls share it, and
 * SetSampleForMediaType overwrites any earlier sample for the same media type.
 */
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Web.Http;

namespace FirstAPI.Areas.HelpPage
{
    public static class HelpPageConfigurationExtensions
    {
        public static void SetSampleForMediaType(this HttpConfiguration config, object sample, MediaTypeHeaderValue mediaType)
        {
            config.GetSamples()[mediaType] = sample;
        }

        public static IDictionary<MediaTypeHeaderValue, object> GetSamples(this HttpConfiguration config)
        {
            return (IDictionary<MediaTypeHeaderValue, object>)config.Properties.GetOrAdd(
                "HelpPageSamples", key => new Dictionary<MediaTypeHeaderValue, object>());
        }
    }
}
