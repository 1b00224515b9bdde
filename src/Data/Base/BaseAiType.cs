/*
 * Serializable per-AI-type setting that pairs a Constant.AiType with two Vector2 values,
 * angleRotate and forceShoot, editable in the inspector and through read-write properties.
 */
using System;
using UnityEngine;
using JALLEVIO.StickmanArcher.Data;

namespace JALLEVIO.StickmanArcher.Data.Base
{
    [Serializable]
    public class BaseAiType
    {
        [SerializeField] private Constant.AiType aiType;
        [SerializeField] private Vector2 angleRotate;
        [SerializeField] private Vector2 forceShoot;
        
        public Constant.AiType AiType { get { return aiType; } set { aiType = value; } }

        public Vector2 AngleRotate {get { return angleRotate; } set { angleRotate = value; }}

        public Vector2 ForceShoot { get { return forceShoot; } set { forceShoot = value; } }
    }
}
