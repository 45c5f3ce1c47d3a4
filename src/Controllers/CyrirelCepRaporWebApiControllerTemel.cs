/*
 * Gives the API controllers one shared base. Each controller stores the UnitOfWork it is built
 * with and hands its work as a delegate to _u.IslemServis.IslemYap, which turns the outcome into
 * an IslemSonucu.
 */
using System;
using System.Threading.Tasks;
using TallaTia.Islemci;
using Microsoft.AspNetCore.Mvc;
using TallaTia.Entities;
using TallaTia.Servis;

namespace TallaTia.Controllers
{
    public abstract class CyrirelCepRaporWebApiControllerTemel : ControllerBase
    {
        protected readonly UnitOfWork _u;

        public CyrirelCepRaporWebApiControllerTemel(UnitOfWork u)
        {
            _u = u;
        }

        /// <summary>
        /// Four overloads cover async and sync delegates, each with or without a result value.
        /// </summary>
        protected async Task<IslemSonucu<T>> IslemYap<T>(Func<Task<T>> func)
        {
            return await _u.IslemServis.IslemYap<T>(func);
        }

        protected async Task<IslemSonucu> IslemYap(Func<Task> func)
        {
            return await _u.IslemServis.IslemYap(func);
        }

        protected IslemSonucu<T> IslemYap<T>(Func<T> func)
        {
            return _u.IslemServis.IslemYap(func);
        }

        protected IslemSonucu IslemYap(Action func)
        {
            return _u.IslemServis.IslemYap(func);
        }
    }
}
