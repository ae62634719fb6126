/*
 * Models welds for the assemblies of the current model selection and removes outdated ones. Run
 * gathers the distinct assemblies and records their existing welds, then has x_WeldSource generate
 * welds. It deletes each recorded weld that is absent from x_WeldSource.ListModel and commits.
 * Existing welds are listed before generation, so newly created welds are never in the delete
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using SelviNix.EvdaRo.DrawWeldPlugins.Utilities;

namespace x_AutoWelding
{
    public static class x_Modeller
    {
        public static string Run(Model model, BackgroundWorker worker, int progresMax)
        {
            // Without a verified license, nothing is changed and no message is returned.
            if (!x_AutoWeldParams.LicenseVerify)
            {
                return "";
            }

            List<Assembly> assemblyList = new List<Assembly>();
            ModelObjectEnumerator enumer = new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects();
            Hashtable assemblyID = new Hashtable();
            while (enumer.MoveNext())
            {
                // Selected parts are replaced by their assembly and selected assemblies are used
                // directly; other objects are ignored.
                Assembly assem = enumer.Current as Assembly;
                Tekla.Structures.Model.Part part = enumer.Current as Tekla.Structures.Model.Part;
                if (part != null)
                {
                    assem = part.GetAssembly();
                }
                if (assem != null && !assemblyID.Contains(assem.Identifier.ID))
                {
                    assemblyID.Add(assem.Identifier.ID, null);
                    assemblyList.Add(assem);
                }
            }

            worker.ReportProgress((int)(0.2 * progresMax));

            ArrayList existList = GetExistWelds(assemblyList);
            // Generation gets 60 percent of progresMax as its progress share, and the two 20
            // percent reports around it complete the total.
            x_WeldSource.FromProg(model, assemblyList, worker, (int)(0.6 * progresMax));

            // IDs taken from x_WeldSource.ListModel; any recorded weld whose ID is missing here is
            // deleted.
            Hashtable weldModeled = new Hashtable();
            foreach (BaseWeld bw in x_WeldSource.ListModel)
            {
                weldModeled[bw.Identifier.ID] = null;
            }
            foreach (BaseWeld bw in existList)
            {
                if (!weldModeled.Contains(bw.Identifier.ID))
                {
                    bw.Delete();
                }
            }

            worker.ReportProgress((int)(0.2 * progresMax));

            model.CommitChanges();
            return "";
        }

        /// <summary>
        /// Lists the welds on the main part and secondaries of each assembly, each weld once per
        /// assembly. Welds with a negative size above or below are left out, so Run never deletes
        /// them.
        /// </summary>
        static ArrayList GetExistWelds(List<Assembly> assemblyList)
        {
            ArrayList returnList = new ArrayList();
            foreach (Assembly ass in assemblyList)
            {
                ArrayList partList = ass.GetSecondaries();
                partList.Add(ass.GetMainPart() as Tekla.Structures.Model.Part);
                Hashtable weldId = new Hashtable();

                foreach (Tekla.Structures.Model.Part part in partList)
                {
                    ModelObjectEnumerator mEnum = part.GetWelds();
                    while (mEnum.MoveNext())
                    {
                        BaseWeld weld = mEnum.Current as BaseWeld;
                        if (weld == null)
                            continue;
                        if (weld.SizeAbove < 0 || weld.SizeBelow < 0)
                            continue;

                        if (!weldId.Contains(weld.Identifier.ID))
                        {
                            weldId.Add(weld.Identifier.ID, null);
                            returnList.Add(weld);
                        }
                    }
                }
            }
            return returnList;
        }
    }
}
