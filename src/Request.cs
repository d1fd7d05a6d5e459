/*
 * Holds the settings of one request as plain values with Java-style get and set pairs. No member
 * parses, validates or acts on them, so any meaning comes from the code that fills and reads an
 * instance.
 */
using System;

namespace WebBrowser
{
    public class Request
    {
        /// <summary>
        /// Every string field starts as an empty string, so its getter returns "" rather than null
        /// until it is set.
        /// </summary>
        private String METHOD = "";
        private String USE_BASE64 = "";
        private String GET_URL = "";
        private String POST_LOGINNAME = "";
        private String POST_PASSWORD = "";
        private String POST_BUTTON_NAME = "";
        /// <summary>
        /// Numbers such as this one are kept as strings; nothing in this class converts them.
        /// </summary>
        private String POST_FORM_NUM = "";
        private String POST_JAVASCRIPT_METHOD = "";
        /// <summary>
        /// This is the only field with no initializer, so getPOST_JAVASCRIPT_PARAM returns null
        /// until its setter is called.
        /// </summary>
        private String[] POST_JAVASCRIPT_PARAM;
        private String POST_FRAME_NUM = "";

        /// <summary>
        /// Setters accept any value, including null, which then replaces the empty default.
        /// </summary>
        public void setPOST_FRAME_NUM(String POST_FRAME_NUM)
        {
            this.POST_FRAME_NUM=POST_FRAME_NUM;
        }
        public String getPOST_FRAME_NUM()
        {
            return POST_FRAME_NUM;
        }
        public void setMETHOD(String METHOD)
        {
            this.METHOD=METHOD;
        }
        public String getMETHOD()
        {
            return METHOD;
        }
        public void setUSE_BASE64(String USE_BASE64)
        {
            this.USE_BASE64=USE_BASE64;
        }
        public String getUSE_BASE64()
        {
            return USE_BASE64;
        }
        public void setGET_URL(String GET_URL)
        {
            this.GET_URL=GET_URL;
        }
        public String getGET_URL()
        {
            return GET_URL;
        }
        public void setPOST_LOGINNAME(String POST_LOGINNAME)
        {
            this.POST_LOGINNAME=POST_LOGINNAME;
        }
        public String getPOST_LOGINNAME()
        {
            return POST_LOGINNAME;
        }
        public void setPOST_PASSWORD(String POST_PASSWORD)
        {
            this.POST_PASSWORD=POST_PASSWORD;
        }
        public String getPOST_PASSWORD()
        {
            return POST_PASSWORD;
        }
        public void setPOST_BUTTON_NAME(String POST_BUTTON_NAME)
        {
            this.POST_BUTTON_NAME=POST_BUTTON_NAME;
        }
        public String getPOST_BUTTON_NAME()
        {
            return POST_BUTTON_NAME;
        }
        public void setPOST_FORM_NUM(String POST_FORM_NUM)
        {
            this.POST_FORM_NUM=POST_FORM_NUM;
        }
        public String getPOST_FORM_NUM()
        {
            return POST_FORM_NUM;
        }
        public void setPOST_JAVASCRIPT_METHOD(String POST_JAVASCRIPT_METHOD)
        {
            this.POST_JAVASCRIPT_METHOD=POST_JAVASCRIPT_METHOD;
        }
        public String getPOST_JAVASCRIPT_METHOD()
        {
            return POST_JAVASCRIPT_METHOD;
        }

        public void setPOST_JAVASCRIPT_PARAM(String[] POST_JAVASCRIPT_PARAM)
        {
            // The caller's array itself is stored, not a copy, so later changes to its elements
            // show through the getter, and the getter hands out that same array.
            this.POST_JAVASCRIPT_PARAM = POST_JAVASCRIPT_PARAM;
        }
        public String[] getPOST_JAVASCRIPT_PARAM()
        {
            return POST_JAVASCRIPT_PARAM;
        }
    }
}
