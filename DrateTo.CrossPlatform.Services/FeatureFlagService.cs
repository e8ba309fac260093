/*
 * Keeps an in-memory list of enabled feature names and answers exact, case-sensitive membership
 * checks against it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrateTo.ServiceInterfaces;

namespace DrateTo.CrossPlatform.Services
{
    public class FeatureFlagService : IFeatureFlagService
    {
        private List<string> _features = new List<string>();

        public void ActivateFeatures(params string[] features)
        {
            // Replaces the list rather than appending to it: activating "a" and then "b" leaves
            // only "b".
            _features = features.ToList();
        }

        public bool HasFeature(string feature)
        {
            return (_features.Contains(feature));
        }
    }
}
