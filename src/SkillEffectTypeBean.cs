/*
 * Record keyed by skill type that holds the matching effect type string; the key is kept in
 * sSkillType and replaced by setKey.
 */
using UnityEngine;
namespace AssemblyCSharp
{
    public class SkillEffectTypeBean : Bean
    {
        string sSkillType = string.Empty; // 技能类型id
        string sSkillEffType = string.Empty;//技能效果类型

        public SkillEffectTypeBean(string sKey)
            : base(sKey)
        {
            sSkillType = sKey;
        }

        public override void setKey(string skey)
        {
            sSkillType = skey;
        }


        public override string getKey()
        {
            return sSkillType;
        }

      

        public string OpsSkillEffType
        {
            get { return sSkillEffType; }
            set { sSkillEffType = value; }
        }


        /// <summary>
        /// Ties this bean to its manager by the name "SkillEffTypeManager".
        /// </summary>
        public override string getManagerName()
        {
            return "SkillEffTypeManager";
        }
    }
}
