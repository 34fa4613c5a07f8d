// Stand-in for the feature toggle server (cannot be had here): keeps the feature toggles in memory.
using System;
using System.Collections.Concurrent;
using System.Linq;
using VALNEVIK.ARLive.BusinessLayer.API.Services;
using VALNEVIK.ARLive.BusinessOperations;

namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services
{
    public class FeatureToggleService : IFeatureToggleService
    {
        // A feature asked for the first time is registered with the request's default value and
        // keeps that value for the process.
        private static readonly ConcurrentDictionary<string, bool> Toggles = new ConcurrentDictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        public GetFeatureSettingsViaFeatureToggleServiceBusinessOperation GetFeatureSettings(GetFeatureSettingsBusinessOperation operation)
            => new GetFeatureSettingsViaFeatureToggleServiceBusinessOperation
            {
                FeatureSettings = operation.DefaultSettings.ToDictionary(s => s.Key, s => Toggles.GetOrAdd(s.Key, s.Value))
            };
    }
}
