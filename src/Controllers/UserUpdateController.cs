/*
 * Web API controller that only opens a data context in its constructor and defines no actions.
 */
using System.Web;
using System.Web.Http;

namespace FirstAPI.Controllers
{
    public class UserUpdateController : ApiController
    {
        RepositoryDataContext Repository;

        public UserUpdateController()
        {
            Repository = new RepositoryDataContext();
        }
    }
}
