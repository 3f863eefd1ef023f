/*
 * Web API controller that only opens a data context in its constructor and defines no actions.
 */
using System.Web;
using System.Web.Http;

namespace FirstAPI.Controllers
{
    public class UserDeleteController : ApiController
    {
        RepositoryDataContext Repository;

        public UserDeleteController()
        {
            Repository = new RepositoryDataContext();
        }
    }
}
