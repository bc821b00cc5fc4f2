using ELVABEX.Web.BusinessLayer.Implementation;
using ELVABEX.Web.Models.Model;
using ElvabexApi;
using SqlServer;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ELVABEX.Web.BusinessLayer.Tests
{
    [CollectionDefinition("Services")]
    public class ServicesCollection : ICollectionFixture<ServicesFixture> { }

    /// <summary>
    /// Starts the REST and SQL Server stand-ins once for the test run on the ports of the tests'
    /// APIURL and ConString, and signs in.
    /// </summary>
    public class ServicesFixture : IDisposable
    {
        public readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        public readonly ElvabexApiServer Api;
        public readonly TdsServer Sql = new TdsServer(18433);
        public readonly string Token;

        public ServicesFixture()
        {
            Api = new ElvabexApiServer(18081, DataFolder);
            Api.Start();
            Sql.Start();
            Token = new UserRepository().ValidateUser(new Login { UserName = "admin", Password = "secret" }).Result.Token;
        }

        public string LastRequest
        {
            get { return Api.Requests.Last(); }
        }

        public MasterRepository Master()
        {
            return new MasterRepository { Token = Token };
        }

        /// <summary>
        /// Runs action while the service answers json (or 404 for null) at endpoint, then restores it.
        /// </summary>
        public void WithAnswer(string endpoint, string json, Action action)
        {
            string file = Path.Combine(DataFolder, endpoint + ".json");
            string saved = File.ReadAllText(file);
            if (json == null) File.Delete(file); else File.WriteAllText(file, json);
            try { action(); }
            finally { File.WriteAllText(file, saved); }
        }

        public void Dispose()
        {
            Api.Stop();
            Sql.Stop();
        }
    }
}
