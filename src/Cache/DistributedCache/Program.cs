/*
 * Connects to one distributed cache host and makes sure the "people" entry exists: on a miss it
 * stores a one-person list, otherwise it reads the stored list back. SetupCache must run first
 * because it assigns the shared _defaultCache that Main uses.
 */
using System;
using System.Collections.Generic;
using Microsoft.ApplicationServer.Caching;

namespace Cache
{
    internal class Program
    {
        private static DataCache _defaultCache;

        private static void Main(string[] args)
        {
            SetupCache();

            List<Person> people;
            // A null result means the key is absent, so a new list is built and stored.
            if (_defaultCache.Get("people") == null)
            {
                people = new List<Person>
                             {
                                 new Person()
                                     {
                                         FirstName = "Jane",
                                         LastName = "Sample"
                                     }
                             };

                _defaultCache.Put("people", people);
            }
            else
            {
                // The cache returns object, so a cast is needed; it throws if the key holds
                // another type.
                people = (List<Person>)_defaultCache.Get("people");
            }
        }

        private static void SetupCache()
        {
            var servers = new[]
                              {
                                  new DataCacheServerEndpoint(Environment.GetEnvironmentVariable("CACHE_HOST") ?? "cache-host.example", 22233)
                              };
            var configuration = new DataCacheFactoryConfiguration { Servers = servers };
            var factory = new DataCacheFactory(configuration);
            // Every later Get and Put in Main goes through this named cache handle.
            _defaultCache = factory.GetCache("default");
        }
    }
}
