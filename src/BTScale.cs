/*
 * Every frame, sizes this object's RectTransform to realwidth by realheight times the smaller of
 * parent width/1032 and height/600; a 2064×900 parent gives ratios 2 and 1.5, so scale 1.5.
 */
using UnityEngine; using System.Collections; using UnityEngine.UI;
 using UnityEngine.EventSystems; using System.Linq;
 
 public class BTScale : MonoBehaviour {
     public RectTransform parentsize;
     public float realwidth;
     public float realheight;

     void Update()
     {
         var widthratio=parentsize.rect.width/1032;
         var rateheight=parentsize.rect.height/600;

         float finalscale=0;
         if(widthratio<rateheight)
         {
              finalscale=widthratio;
         }
         else
         {
             finalscale=rateheight;
         }

         gameObject.GetComponent<RectTransform>().sizeDelta=new  Vector2(realwidth*finalscale,realheight*finalscale);
     }
 }
