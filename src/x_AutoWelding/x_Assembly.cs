/*
 * Collects the parts of one or more assemblies into one flat list, with main parts and secondaries
 * together, and turns them into solids on request. The first assembly passed in becomes the
 * reference.
 */
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Geometry3d;



namespace x_AutoWelding
{
    class x_Assembly
    {
        public Assembly Ref;
        public List<Part> PartList;
        public List<Assembly> AssemblyList;

        /// <summary>
        /// An empty list fails at the first index read. Secondaries that are not Part objects are
        /// left out.
        /// </summary>
        public x_Assembly(List<Assembly> assemblyList)
        {

            Ref = assemblyList[0];
            PartList = new List<Part>();
            AssemblyList = new List<Assembly>();
            Part part;
            foreach(Assembly assembly in assemblyList)
            {
                AssemblyList.Add(assembly);

                part = assembly.GetMainPart() as Part;
                PartList.Add(part);

                ArrayList secondaries = assembly.GetSecondaries();
                for (int j = 0; j < secondaries.Count; j++)
                {
                    part = secondaries[j] as Part;
                    if (part != null) PartList.Add(part);
                }
            }
        }

        public List<Solid> GetSolidList()
        {
            List<Solid> list = new List<Solid>();
            // Solids come out in PartList order, one per part.
            foreach (Part part in PartList)
            {
              list.Add(part.GetSolid());  
            }
            return list;
        }


    }
}
