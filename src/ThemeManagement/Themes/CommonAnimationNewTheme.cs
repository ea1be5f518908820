/*
 * Holds a full set of settings for a CommonAnimationNew target and writes all of them onto it in
 * Apply: first the fifteen flag and mode fields, then the seven animation lists. Every field is
 * overwritten each time, so a theme entry must describe the whole animation, not only the parts
 * that differ between themes. Unlike the gradient and multilingual text themes, Apply calls no
 * refresh method afterward.
 */
using System;
using System.Collections.Generic;

namespace ThemeManagement.Themes
{
    [Serializable]
    public class CommonAnimationNewTheme : ITheme<CommonAnimationNew>
    {
        public bool point;
        public bool scale;
        public bool alpha;
        public bool color;
        public bool size;
        public bool angle;
        public bool fillAmount;
        public bool isLoop;
        public bool isPingPong;
        /// <summary>
        /// This is the only field with a non-default initial value, so a newly added entry has
        /// isFoward set and every other flag cleared.
        /// </summary>
        public bool isFoward = true;
        public bool isBackInit;
        public bool isAutoPlay;
        public bool isPlayOnDisable;
        public bool isDisappear;
        public CommonAnimationNew.DisappearType disType;

        public void Apply(CommonAnimationNew target)
        {
            if (!target)
            {
                throw new ArgumentNullException("target");
            }

            target.point            = point;
            target.scale            = scale;
            target.alpha            = alpha;
            target.color            = color;
            target.size             = size;
            target.angle            = angle;
            target.fillAmount       = fillAmount;
            target.isLoop           = isLoop;
            target.isPingPong       = isPingPong;
            target.isFoward         = isFoward;
            target.isBackInit       = isBackInit;
            target.isAutoPlay       = isAutoPlay;
            target.isPlayOnDisable  = isPlayOnDisable;
            target.isDisappear      = isDisappear;
            target.disType          = disType;
            // The theme's own list instances are passed as they are; no new lists are built from
            // them here.
            target.pointAnimationList  = pointAnimationList;
            target.angleAnimationList  = angleAnimationList;
            target.scaleAnimationList  = scaleAnimationList;
            target.colorAnimationList  = colorAnimationList;
            target.alphaAnimationList  = alphaAnimationList;
            target.sizeAnimationList   = sizeAnimationList;
            target.fillAmountAnimationList = fillAmountAnimationList;
        }

        /// <summary>
        /// Each list starts empty, so a new entry passes empty lists rather than null.
        /// </summary>
        public List<CommonAnimationPoint> pointAnimationList = new List<CommonAnimationPoint>();
        public List<CommonAnimationAngle> angleAnimationList = new List<CommonAnimationAngle>();
        public List<CommonAnimationScale> scaleAnimationList = new List<CommonAnimationScale>();
        public List<CommonAnimationColor> colorAnimationList = new List<CommonAnimationColor>();
        public List<CommonAnimationAlpha> alphaAnimationList = new List<CommonAnimationAlpha>();
        public List<CommonAnimationSize>  sizeAnimationList  = new List<CommonAnimationSize>();
        public List<CommonAnimationFillAmount> fillAmountAnimationList = new List<CommonAnimationFillAmount>();
    }
}
