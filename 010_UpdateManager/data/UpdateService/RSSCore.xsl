<?xml version="1.0" encoding="utf-8"?>
<!-- The description of an update (root minoza-rss-top) as an HTML page, one paragraph for each of
     its texts. def_code is the language to show it in: a text under an element with a lang
     attribute is shown only in that language. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />
  <xsl:template match="/minoza-rss-top">
    <html>
      <body>
        <xsl:for-each select=".//text()[normalize-space() and not(parent::def_code) and (not(ancestor::*[@lang]) or ancestor::*[@lang][1]/@lang = /minoza-rss-top/def_code)]">
          <p><xsl:value-of select="normalize-space()" /></p>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
