/*
 * Classifies a Tekla part by its PROFILE_TYPE report property and reads a wall thickness for it
 * from profile report properties. GetProfileType maps the report codes to the local Type enum.
 * GetThickness then picks which thickness properties to read for that type, and for plates it
 * falls back to the smaller plate dimension.
 */
using System;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace x_AutoWelding
{
    public static class x_Profile
    {
        public enum Type
        {
            PL,
            L,
            I,
            RHS,
            CHS,
            D,
            U,
            T,
            Z,
            G,
            Unknow
        }

        /// <summary>
        /// Codes are matched exactly, including case; any code not listed here gives Unknow.
        /// </summary>
        public static Type GetProfileType(Tekla.Structures.Model.Part part)
        {
            string profile_Type = "";
            part.GetReportProperty("PROFILE_TYPE", ref profile_Type);
            if (profile_Type == "I")
                return Type.I;
            if (profile_Type == "L")
                return Type.L;
            if (profile_Type == "U")
                return Type.U;
            if (profile_Type == "T")
                return Type.T;
            if (profile_Type == "B")
                return Type.PL;
            if (profile_Type == "RO")
                return Type.CHS;
            if (profile_Type == "RU")
                return Type.D;
            if (profile_Type == "M")
                return Type.RHS;
            if (profile_Type == "C")
                return Type.G;
            if (profile_Type == "Z")
                return Type.Z;
            return x_Profile.Type.Unknow;
        }

        /// <summary>
        /// D, Z, G and Unknow all fall to the default branch and read PROFILE.FLANGE_THICKNESS.
        /// </summary>
        public static double GetThickness(Tekla.Structures.Model.Part part, Type profType)
        {
            double thickness = 0;
            switch (profType)
            {
                case Type.PL:
                    thickness = GetPlateThickness(part);
                    break;
                case Type.L:
                    part.GetReportProperty("PROFILE.FLANGE_THICKNESS_1", ref thickness);
                    break;
                // For I, U and T sections the thinner of flange and web is used: flange 12 and web
                // 8 give 8. A zero minimum sends the lookup to PROFILE.PLATE_THICKNESS instead.
                case Type.I:
                case Type.U:
                case Type.T:
                    double th1 = 0;
                    double th2 = 0;
                    part.GetReportProperty("PROFILE.FLANGE_THICKNESS", ref th1);
                    part.GetReportProperty("PROFILE.WEB_THICKNESS", ref th2);
                    thickness = Math.Min(th1, th2);
                    if (thickness == 0)
                        part.GetReportProperty("PROFILE.PLATE_THICKNESS", ref thickness);
                    break;
                case Type.RHS:
                case Type.CHS:
                    part.GetReportProperty("PROFILE.PLATE_THICKNESS", ref thickness);
                    break;
                default:
                    part.GetReportProperty("PROFILE.FLANGE_THICKNESS", ref thickness);
                    break;

            }

            return thickness;
        }

        /// <summary>
        /// Takes the smaller of profile height and width as the plate thickness: height 10 and
        /// width 200 give 10. A null part gives 0.
        /// </summary>
        public static double GetPlateThickness(Tekla.Structures.Model.Part part)
        {
            if (part == null)
            {
                return 0;
            }
            double height = 0;
            double width = 0;
            part.GetReportProperty("PROFILE.HEIGHT", ref height);
            part.GetReportProperty("PROFILE.WIDTH", ref width);
            if (height < width)
                return height;
            return width;
        }
    }
}
