/*
 * Runs one protocol handler per recognized database device; Activate stops the old handlers, then
 * builds and starts new ones by each device's type string.
 */
using System.Collections.Generic;

namespace MelviRia
{
    public static class Devices
    {
        /// <summary>
        /// Handlers started by the last Activate call.
        /// </summary>
        private static List<Protocol> prots = new List<Protocol>();
        public static void Deactivate()
        {
        }
        public static void Activate(Db db)
        {
            // Old handlers are stopped before the list is cleared, so none keep running untracked.
            foreach (Protocol p in prots)
            {
                p.Stop();
            }
            prots.Clear();
            List<DevPair> ds = db.Devices();
            foreach(DevPair d in ds)
            {
                Protocol prot = null;
                // An unmatched type string leaves prot null, so that device gets no handler.
                switch (d.Typ)
                {
                    case "KX21": prot = new KX21(db, d.Id); break;
                    case "K1000": prot = new K1000(db, d.Id); break;
                    case "K4500": prot = new K1000KDPS(db, d.Id); break;
                    case "ERMA PCE 210": prot = new PCE210(db, d.Id); break;
                    case "Clinitek500": prot = new Clinitek500(db, d.Id); break;
                    case "BC2300": prot = new BC2300(db, d.Id); break;
                }
                if (prot != null)
                {
                    prots.Add(prot);
                    prot.Start();
                }
            }
        }
    }
}
