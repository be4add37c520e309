// Stands in for the AppFabric caching client: keeps each named cache on a Redis server.
using System;
using System.Linq;
using System.Text.Json;
using StackExchange.Redis;
using StackExchange.Redis.KeyspaceIsolation;

namespace Microsoft.ApplicationServer.Caching
{
    public class DataCacheServerEndpoint
    {
        internal readonly string _address;

        public DataCacheServerEndpoint(string hostName, int cachePort)
        {
            _address = hostName + ":" + cachePort;
        }
    }

    public class DataCacheFactoryConfiguration
    {
        public DataCacheServerEndpoint[] Servers { get; set; }
    }

    public class DataCacheFactory
    {
        private readonly ConnectionMultiplexer _connection;

        public DataCacheFactory(DataCacheFactoryConfiguration configuration)
        {
            _connection = ConnectionMultiplexer.Connect(string.Join(",", configuration.Servers.Select(s => s._address)));
        }

        public DataCache GetCache(string cacheName)
        {
            // Any cache name gives a usable cache in this stub, with its keys prefixed by that
            // name, unlike AppFabric, whose GetCache throws a DataCacheException for a named cache
            // not created on the cluster.
            return new DataCache(_connection.GetDatabase().WithKeyPrefix(cacheName + ":"));
        }
    }

    public class DataCache
    {
        private readonly IDatabase _database;

        internal DataCache(IDatabase database)
        {
            _database = database;
        }

        public object Get(string key)
        {
            string value = _database.StringGet(key);
            if (value == null) return null;
            var parts = value.Split('\n', 2);
            return JsonSerializer.Deserialize(parts[1], Type.GetType(parts[0]));
        }

        public void Put(string key, object value)
        {
            _database.StringSet(key, value.GetType().AssemblyQualifiedName + "\n" + JsonSerializer.Serialize(value));
        }
    }
}
